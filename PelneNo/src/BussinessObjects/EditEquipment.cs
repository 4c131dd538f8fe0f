/*
 * Adapts one or more equipment or template records to an editing form. Load copies an entity's
 * fields into loosely typed properties and new lists, and sets count to one. Each Merge of another
 * entity increments count and nulls any property whose value differs, so null marks a mixed value.
 * Save writes back only the non-null properties, and it handles measurements and attachments
 * differently in single and multiple mode. The template subclass adds a template name and collects
 * attachments, and GetPropertyError supplies per-field validation for the form.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using PelneNo.Dao;
using PelneNo.Properties;

namespace PelneNo.BussinessObjects
{
    /// <summary>
    /// Zakladni objekt se spolecnymi udajemi o Equipmentu.
    /// Dedi z nej Template i Equipment (aby bylo zaruceno,
    /// ze formulare maji stejne tab pages).
    /// </summary>
    public abstract class EquipmentBaseEdit : BaseEdit<EquipmentBase>
    {
        /// <summary>
        /// Jsou-li zmeneny mereni, jestli se maji nahradit vsechny, nebo se pripojit
        /// ke stavajicim?
        /// </summary>
        protected bool replaceMeasuredValues;

        private byte[,] intervalGroupEquipmentClass = new byte[,] { { 00, 00, 00 }, { 03, 03, 06 }, { 06, 12, 255 }, { 12, 12, 255 }, { 12, 24, 255 } };

        private ArrayList intervalGroups = new ArrayList() { 0, 3, 6, 12, 24 };

        private int[,] groupIntervalEquipmentClass = new int[,] { { 01, 01, 01 }, { 02, 02, 00 }, { 03, 00, 02 }, { 04, 03, 00 }, { 00, 05, 00 } };

        #region Construction

        public EquipmentBaseEdit()
        {

        }

        public EquipmentBaseEdit(EquipmentBase equip)
            : base(equip)
        {

        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Starts a fresh edit state from one entity, and Merge can follow for each further
        /// selected item. User values are rebuilt as new objects and measurements are cloned, so
        /// editing these lists does not touch the entity's own lists.
        /// </summary>
        public override void Load(EquipmentBase equip)
        {
            Name = equip.Name;
            SortingKey = equip.SortingKey;
            InvertoryNumber = equip.InvertoryNumber;
            SerialNumber = equip.SerialNumber;
            Year = equip.Year;
            CordLength = equip.CordLength;
            RevisionInterval = equip.RevisionInterval;
            Category = equip.Category;
            EquipmentClass = equip.EquipmentClass;
            ConnectionMethod = equip.ConnectionMethod;
            Group = equip.Group;
            ProtectionClass = equip.ProtectionClass;
            // Encodes the flag as 1 for false and 2 for true, which leaves 0 free to mean mixed
            // values after Merge.
            UseAsWizard = Convert.ToInt32(equip.UseAsWizard) + 1;
            // Keeps only the report's uid, and Save looks the report up again by that id.
            Report = equip.Report == null ? null : (object)equip.Report.uid;
            #region UserValues

            UserValues = new ArrayList();
            foreach (UserValue value in equip.UserValues)
            {
                UserValues.Add(new UserValue(value.Name, value.Value));
            }

            #endregion

            #region Measurement

            MeasuredValues = new ArrayList();
            foreach (MeasuredValue value in equip.MeasuredValues.Values)
            {
                MeasuredValues.Add(MeasurementDao.Clone(value));
            }

            #endregion

            #region Attachments

            // Starts empty, and the template subclass fills it after calling this method.
            Attachments = new ArrayList();

            #endregion
            // Resets the item count that Merge increments and the template's Text reports.
            count = 1;
        }

        /// <summary>
        /// Folds one more entity into the state. A property that is already null stays null, and
        /// one that differs from this entity becomes null. For example, Year 2010 merged with Year
        /// 2012 becomes null, and Save then leaves Year alone.
        /// </summary>
        public override void Merge(EquipmentBase equip)
        {
            count++;
            if (Name != null && !Name.Equals(equip.Name))
                Name = null;

            if (SortingKey != null && !SortingKey.Equals(equip.SortingKey))
                SortingKey = null;

            if (InvertoryNumber != null && !InvertoryNumber.Equals(equip.InvertoryNumber))
                InvertoryNumber = null;

            if (SerialNumber != null && !SerialNumber.Equals(equip.SerialNumber))
                SerialNumber = null;

            if (Year != null && !Year.Equals(equip.Year))
                Year = null;

            if (CordLength != null && !CordLength.Equals(equip.CordLength))
                CordLength = null;

            if (RevisionInterval != null && !RevisionInterval.Equals(equip.RevisionInterval))
            {
                RevisionInterval = null;
            }
            if (Category != null && !Category.Equals(equip.Category))
                Category = null;

            if (EquipmentClass != null && !EquipmentClass.Equals(equip.EquipmentClass))
                EquipmentClass = null;

            if (ConnectionMethod != null && !ConnectionMethod.Equals(equip.ConnectionMethod))
                ConnectionMethod = null;

            if (Group != null && !Group.Equals(equip.Group))
                Group = null;
            if (ProtectionClass != null && !ProtectionClass.Equals(equip.ProtectionClass))
                ProtectionClass = null;
            // Once 0 (mixed), it stays 0, because the +1 encoding never yields 0 for an entity.
            if (UseAsWizard != Convert.ToInt32(equip.UseAsWizard) + 1)
                UseAsWizard = 0;
            // A null Report stays null, whether it meant mixed values or no report at all.
            if (Report != null)
            {                
                if (equip.Report == null || (!Report.Equals(equip.Report.uid)))
                    Report = null;
            }
            // Pairs user values by position, so each merged entity's list must be indexed the same
            // way as the first one's.
            for (int i = 0; i < UserValues.Count; i++)
            {
                ((UserValue)UserValues[i]).Merge((UserValue)equip.UserValues[i]);
            }
            // Measurements are not merged: with several items the list starts empty, so Save only
            // adds what the user enters.
            MeasuredValues = new ArrayList();
        }

        /// <summary>
        /// Writes the edit state into one entity. Null properties are skipped, so a mixed value
        /// keeps the entity's own value.
        /// </summary>
        public override void Save(EquipmentBase equip)
        {
            if (Name != null) equip.Name = Name.ToString();
            if (SortingKey != null) equip.SortingKey = SortingKey.ToString();
            if (InvertoryNumber != null) equip.InvertoryNumber = InvertoryNumber.ToString();
            if (SerialNumber != null) equip.SerialNumber = SerialNumber.ToString();
            // Converts the loosely typed values back to the entity's types; a form value that
            // cannot be converted makes Convert throw.
            if (Year != null) equip.Year = Convert.ToInt16(Year);
            if (CordLength != null) equip.CordLength = Convert.ToSingle(CordLength);
            if (RevisionInterval != null) equip.RevisionInterval = Convert.ToByte(RevisionInterval);
            if (Category != null) equip.Category = Category.ToString();
            if (EquipmentClass != null) equip.EquipmentClass = EquipmentClass.ToString();
            if (ConnectionMethod != null) equip.ConnectionMethod = ConnectionMethod.ToString();
            if (Group != null) equip.Group = Group.ToString();
            if (ProtectionClass != null) equip.ProtectionClass = ProtectionClass.ToString();
            // A value of 0 (mixed) leaves the flag unchanged; 2 writes true and 1 writes false.
            if (UseAsWizard > 0)
                equip.UseAsWizard = UseAsWizard == 2 ? true : false;
            if (Report != null) equip.Report = BrabeTroDao<Report>.Get(Convert.ToInt32(Report));
            #region UserValues

            // Passes IsMultiple to Update, and entries pair by index as in Merge.
            for (int i = 0; i < UserValues.Count; i++)
            {
                ((UserValue)equip.UserValues[i]).Update((UserValue)UserValues[i], IsMultiple);
            }

            #endregion

            #region Measurement
            // A non-empty list adds fresh clones to the item, so no two items share one measurement
            // object. It first removes the item's measurements in single mode or when replacing is
            // chosen, and otherwise appends to them. In single mode an empty list clears the item's
            // measurements. In multiple mode an empty list leaves them unchanged.
            if (MeasuredValues.Count > 0)
            {
                if (!IsMultiple || replaceMeasuredValues)
                    equip.MeasuredValues.Clear();
                foreach (MeasuredValue value in MeasuredValues)
                {
                    equip.AddValue(MeasurementDao.Clone(value));
                }
            }
            else if (!IsMultiple && MeasuredValues.Count == 0 && equip.MeasuredValues.Count > 0)
            {
                equip.MeasuredValues.Clear();
            }
            #endregion

            #region Attachments

            // In multiple mode, Attachments describes the wanted set by FileName plus Extension.
            // Edited entries update or are added to the item, and item attachments with no name
            // match are removed.
            if (IsMultiple)
            {
                foreach (Attachment orig in Attachments)
                {
                    // pouze editovane prilohy
                    if (orig.IsEdited)
                    {
                        // A match takes the new path, size and date but keeps its own object.
                        bool missing = true;
                        foreach (Attachment old in equip.Attachments)
                        {
                            if (old.FileName.Equals(orig.FileName) && old.Extension.Equals(orig.Extension))
                            {
                                old.FilePath = orig.FilePath;
                                old.FileSize = orig.FileSize;
                                old.ModifiedDate = orig.ModifiedDate;
                                missing = false;
                                break;
                            }
                        }
                        if (missing)
                        {
                            // Adds a clone, so the items do not share one attachment object.
                            Attachment att = AttachmentDao.Clone(orig);
                            equip.Attachments.Add(att);
                        }
                    }
                }
                // Removals are gathered in a separate list and applied after the scan, so
                // equip.Attachments is not changed while it is being enumerated.
                IList removed = new ArrayList();
                foreach (Attachment old in equip.Attachments)
                {
                    // removedb is set when a name match exists, so it marks an attachment to keep.
                    bool removedb = false;
                    foreach (Attachment orig in Attachments)
                    {
                        if (old.FileName.Equals(orig.FileName) && old.Extension.Equals(orig.Extension))
                        {
                            removedb = true;
                        }
                    }
                    if (!removedb)
                    {
                        removed.Add(old);
                    }
                }
                foreach (Attachment att in removed)
                {
                    equip.Attachments.Remove(att);
                }
            }
            else
            {
                // Single mode replaces the item's list with the edit's own attachment objects, not
                // clones.
                equip.Attachments.Clear();
                foreach (Attachment att in Attachments)
                {
                    equip.Attachments.Add(att);
                }
            }
            #endregion
        }

        /// <summary>
        /// Reports per-field problems through info. RevisionInterval must be filled only in single
        /// mode, because with several items null means mixed. The length limits apply in both
        /// modes.
        /// </summary>
        public override void GetPropertyError(string propertyName, object value, ErrorInfo info)
        {
            if (!IsMultiple)
            {
                if (propertyName == "RevisionInterval")
                {
                    Validator.NotEmpty(propertyName, value, info);
                    Validator.StringNotEmpty(propertyName, value, info);
                }
            }
            // Gives SortingKey a maximum of 50, and Name, InvertoryNumber and SerialNumber a
            // maximum of 254.
            if (propertyName == "SortingKey")
                Validator.MaxLength(propertyName, value, 50, info);
            else if (propertyName == "InvertoryNumber" || propertyName == "Name" || propertyName == "SerialNumber")
                Validator.MaxLength(propertyName, value, 254, info);
        }
        #endregion

        #region Properties

        /// <summary>
        /// Typed as object so that null can mark a value that differs between merged items; Save
        /// converts them back.
        /// </summary>
        public object Name { get; set; }
        public object SortingKey { get; set; }
        public object InvertoryNumber { get; set; }
        public object SerialNumber { get; set; }
        public object Year { get; set; }
        public object CordLength { get; set; }
        public object RevisionInterval { get; set; }
        public object Group { get; set; }
        public object ProtectionClass { get; set; }
        public object Category { get; set; }
        public object EquipmentClass { get; set; }
        public object ConnectionMethod { get; set; }
        public int UseAsWizard { get; set; }
        public object Report { get; set; }
        public IList UserValues { get; set; }
        public IList MeasuredValues { get; set; }
        public IList Attachments { get; set; }

        #endregion

        /// <summary>
        /// The replace choice applies only to multiple editing. In single mode Save always clears
        /// measurements before adding, so the flag is forced to false.
        /// </summary>
        public void SetReplaceMeasuredValues(bool replace)
        {
            if (IsMultiple)
            {
                replaceMeasuredValues = replace;
            }
            else
            {
                replaceMeasuredValues = false;
            }
        }

        public bool GetGroupEnabled()
        {
            return true;
        }

        public bool GetEquipmentClassEnabled()
        {
            return true;
        }

        public void GroupChanged()
        {
        }

        public void EquipmentClassChanged()
        {
            GroupChanged();
        }

        public void RevisionIntervalChanged()
        {
        }

    }

    /// <summary>
    /// Edit state for templates. When built from an Equipment, TemplateName stays null and the
    /// attachments stay empty.
    /// </summary>
    public class EquipmentTemplateEdit : EquipmentBaseEdit
    {
        #region Construction

        public EquipmentTemplateEdit(EquipmentTemplate template)
            : base()
        {
            Load(template);
        }

        public EquipmentTemplateEdit(Equipment equip)
            : base()
        {
            Load(equip);
        }
        #endregion

        #region Public Methods


        /// <summary>
        /// Attachments are added only after base.Load, which resets the list to empty. OwnerId is
        /// set on the template's own attachment objects, which are added without cloning.
        /// </summary>
        public void Load(EquipmentTemplate template)
        {
            TemplateName = template.TemplateName;
            base.Load(template);
            foreach (Attachment att in template.Attachments)
            {
                att.OwnerId = template.TemplateName;
                Attachments.Add(att);
            }
        }

        public void Load(Equipment equip)
        {
            base.Load(equip);
        }

        /// <summary>
        /// Unlike the other shared fields, attachments accumulate: each merged template's
        /// attachments are appended, with OwnerId naming the template they came from.
        /// </summary>
        public void Merge(EquipmentTemplate template)
        {
            base.Merge(template);
            if (TemplateName != null && !TemplateName.Equals(template.TemplateName))
                TemplateName = null;

            foreach (Attachment att in template.Attachments)
            {
                att.OwnerId = template.TemplateName;
                Attachments.Add(att);
            }
        }

        /// <summary>
        /// A null (mixed) TemplateName keeps the template's own name, and then the shared fields
        /// are written.
        /// </summary>
        public void Save(EquipmentTemplate template)
        {
            if (TemplateName != null)
            {
                template.TemplateName = TemplateName.ToString();
            }
            base.Save(template);
        }

        /// <summary>
        /// Adds the single-mode rule that TemplateName must not be empty on top of the base checks.
        /// </summary>
        public override void GetPropertyError(string propertyName, object value, ErrorInfo info)
        {
            base.GetPropertyError(propertyName, value, info);
            if (!IsMultiple)
            {
                if (propertyName == "TemplateName")
                {
                    Validator.StringNotEmpty(propertyName, value, info);
                }
            }
        }

        #endregion

        #region Properties

        public object TemplateName { get; set; }
        public object Reserved { get; set; }
        public object ShortCut { get; set; }

        /// <summary>
        /// Gives the caption: the template name for one item, or "Selected 3 templates" when count
        /// is 3.
        /// </summary>
        public override string Text
        {
            get
            {
                if (!IsMultiple)
                {
                    return String.Format("{0}", TemplateName);
                }
                else
                {
                    return String.Format("Selected {0} templates", count);
                }
            }
        }
        #endregion
    }
}
