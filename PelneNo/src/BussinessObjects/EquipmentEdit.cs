/*
 * Adapts one or more Equipment records for editing. Load copies a single record's fields. Merge
 * folds further records in by clearing each field whose value differs. Save writes back only the
 * fields still holding a value, so fields with mixed values keep each target's own value.
 * Attachments from every loaded or merged record are gathered into one list, each tagged with its
 * record's Id.
 */
using System;
using PelneNo.Dao;
using DevExpress.XtraEditors.DXErrorProvider;
using System.Drawing;
using PelneNo.Properties;

namespace PelneNo.BussinessObjects
{
    public class EquipmentEdit : EquipmentBaseEdit
    {
        public EquipmentEdit(Equipment equip)
        {
            Load(equip);
        }

        public object Id { get; set; }
        public object Note { get; set; }
        public object Status { get; set; }
        public object Revision { get; set; }
        public object TakenIntoEvidence { get; set; }
        /// <summary>
        /// Holds the archive flag shifted by one: 1 means not archived, 2 means archived, and 0
        /// means the merged records disagree, so Save leaves the flag alone.
        /// </summary>
        public int Archive { get; set; }

        private bool HasMeasurements;
        private bool IsChangedByUser { get; set; }

        public override Bitmap Icon
        {
            get
            {
                // The resource name is built from suffixes. For example, a single record with
                // measurements, Status true, a user change and the archive flag gives
                // iEquipmentOkUserA, while one without measurements gives iEquipmentUnknown.
                string resourceName = "iEquipment";
                if (!IsMultiple)
                {
                    if (HasMeasurements)
                    {
                        resourceName += Status.Equals(true) ? "Ok" : "Bad";
                        if (IsChangedByUser) resourceName += "User";
                    }
                    else resourceName += "Unknown";

                    if (Archive == 2) resourceName += "A";
                }
                else
                {
                    resourceName += "Multiple";
                }

                return (Bitmap)Properties.Resources.ResourceManager.GetObject(resourceName);
            }
        }

        public override String Text
        {
            get
            {
                if (!IsMultiple) return string.Format("{0}", Id);
                return "";
            }
        }

        public void Load(Equipment equip)
        {
            Id = equip.Id;

            base.Load(equip);

            Note = equip.Note;
            Status = equip.Status;
            Revision = equip.Revision;
            TakenIntoEvidence = equip.TakenIntoEvidence;
            // Convert.ToInt32 turns false into 0 and true into 1, so Load stores 1 or 2 and never
            // the mixed marker 0.
            Archive = Convert.ToInt32(equip.Archive) + 1;
            HasMeasurements = equip.Measurements.Count > 0;
            IsChangedByUser = equip.LastRevision != null ? equip.LastRevision.ChangedByUser : false;

            foreach (Attachment attachment in equip.Attachments)
            {
                attachment.OwnerId = equip.Id;
                Attachments.Add(attachment);
            }
        }

        public void Merge(Equipment equip)
        {
            // A merged selection has no single identity, so Id is cleared and Save keeps each
            // record's own Id.
            Id = null;

            base.Merge(equip);

            // Once a field is null, it stays null through later merges because the null check
            // skips it.
            if (Note != null && !Note.Equals(equip.Note)) Note = null;
            if (Status != null && !Status.Equals(equip.Status)) Status = null;
            if (Revision != null && !Revision.Equals(equip.Revision)) Revision = null;
            if (TakenIntoEvidence != null && !TakenIntoEvidence.Equals(equip.TakenIntoEvidence)) TakenIntoEvidence = null;
            if (Archive != Convert.ToInt32(equip.Archive) + 1) Archive = 0;

            foreach (Attachment attachment in equip.Attachments)
            {
                attachment.OwnerId = equip.Id;
                Attachments.Add(attachment);
            }
        }

        public void Save(Equipment equip)
        {
            if (Id != null) equip.Id = Id.ToString();

            base.Save(equip);

            if (Note != null) equip.Note = Note.ToString();
            if (Status != null) equip.Status = (bool)Status;
            if (TakenIntoEvidence != null) equip.TakenIntoEvidence = (DateTime)TakenIntoEvidence;
            if (Archive > 0) equip.Archive = Archive == 2 ? true : false;
        }

        public override void GetPropertyError(string propertyName, object value, ErrorInfo info)
        {
            base.GetPropertyError(propertyName, value, info);

            // Id is required only when a single record is edited, while the length limits apply in
            // both cases.
            if (!IsMultiple && propertyName == "Id") Validator.StringNotEmpty(propertyName, value, info);

            if (propertyName == "Id") Validator.MaxLength(propertyName, value, 254, info);
            else if (propertyName == "Note") Validator.MaxLength(propertyName, value, 4000, info);
        }
    }
}
