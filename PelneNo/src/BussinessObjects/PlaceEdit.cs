/*
 * Holds editable copies of one or more Place records and writes them back. Load takes values from
 * the first place and sets count to 1, and each Merge call folds in another place. Merge blanks
 * fields that differ, so a multi-selection keeps only shared values, and appends the place's
 * attachments. Save copies non-null fields back to a target place and then syncs attachments.
 */
using System;
using System.Collections;
using System.Drawing;
using DevExpress.XtraEditors.DXErrorProvider;
using PelneNo.Dao;
using PelneNo.Properties;
using Attachment = PelneNo.Dao.Attachment;

namespace PelneNo.BussinessObjects
{
    public class PlaceEdit : BaseEdit<Place>
    {
        #region Свойства редактирования

        /// <summary>
        /// When this stays empty, Save in multiple mode leaves the places' attachment lists alone.
        /// </summary>
        public String ownerDirectory = "";
        public object Name { get; set; }
        public object SortingKey { get; set; }
        public object Note { get; set; }
        public IList UserValues { get; set; }
        public IList Attachments { get; set; }

        #endregion

        #region Конструкторы

        public PlaceEdit(Place place) : base(place)
        {
        }

        #endregion

        #region Методы объекта

        /// <summary>
        /// User values are copied into new UserValue objects. Attachments are the place's own
        /// objects, tagged with the place name as OwnerId, so changes to them act on the place
        /// directly.
        /// </summary>
        public override void Load(Place place)
        {
	        Name = place.Name;
	        SortingKey = place.SortingKey;
	        Note = place.Note;
	        UserValues = new ArrayList();
	        foreach (UserValue value in place.UserValues)
	        {
		        UserValues.Add(new UserValue(value.Name, value.Value));
	        }
            Attachments = new ArrayList();
            foreach (Attachment att in place.Attachments)
            {
                att.OwnerId = place.Name;
                Attachments.Add(att);
            }
            count = 1;
        }
        /// <summary>
        /// Name is always cleared when a second place is merged. SortingKey and Note survive only
        /// while every merged place has an equal value. For keys "A", "A", "B" the key stays "A"
        /// after the second place and turns null at the third, and once null it stays null.
        /// </summary>
        public override void Merge(Place place)
        {
	        count++;
	        Name = null;
	        if (SortingKey != null && !SortingKey.Equals(place.SortingKey))
	        {
		        SortingKey = null;
	        }
	        if (Note != null && !Note.Equals(place.Note))
	        {
		        Note = null;
	        }
	        // User values are paired by index, so each merged place must list at least as many as
	        // the first one, in the same order.
	        for (int n = 0; n < UserValues.Count; ++n)
	        {
		        ((UserValue)UserValues[n]).Merge((UserValue)place.UserValues[n]);
	        }
            foreach (Attachment att in place.Attachments)
            {
                att.OwnerId = place.Name;
                Attachments.Add(att);
            }
        }

        /// <summary>
        /// A null field leaves the target's value untouched.
        /// </summary>
        public override void Save(Place place)
        {
	        if (Name != null)
	        {
		        place.Name = Name.ToString();
	        }
	        if (SortingKey != null)
	        {
		        place.SortingKey = SortingKey.ToString();
	        }
	        if (Note != null)
	        {
		        place.Note = Note.ToString();
	        }
	        for (int n = 0; n < UserValues.Count; ++n)
	        {
		        ((UserValue)place.UserValues[n]).Update((UserValue)UserValues[n], IsMultiple);
	        }
            if (IsMultiple)
            {
	            // Fields and user values are already written at this point; only the attachment
	            // step is skipped.
	            if (ownerDirectory == "")
	            {
		            return;
	            }
	            // Only attachments flagged IsEdited are pushed. A match by file name and extension
	            // takes the new path, size and date; otherwise a clone made by AttachmentDao is
	            // added.
	            foreach (Attachment att in Attachments)
	            {
		            if (!att.IsEdited)
		            {
			            continue;
		            }
		            bool missing = true;
		            foreach (Attachment place_att in place.Attachments)
		            {
			            if (!place_att.FileName.Equals(att.FileName) || !place_att.Extension.Equals(att.Extension))
			            {
				            continue;
			            }
			            place_att.FilePath = att.FilePath;
			            place_att.FileSize = att.FileSize;
			            place_att.ModifiedDate = att.ModifiedDate;
			            missing = false;
			            break;
		            }
		            if (!missing)
		            {
			            continue;
		            }
		            Attachment newatt = AttachmentDao.Clone(att);
		            place.Attachments.Add(newatt);
	            }
	            // Any place attachment with no file name and extension match in the edit list is
	            // removed. Removals are gathered first so the list is not changed while it is
	            // being enumerated.
	            IList removed = new ArrayList();
	            foreach (Attachment place_att in place.Attachments)
	            {
		            bool ok = false;
		            foreach (Attachment att in Attachments)
		            {
			            if (place_att.FileName.Equals(att.FileName) && place_att.Extension.Equals(att.Extension))
			            {
				            ok = true;
			            }
		            }
		            if (!ok)
		            {
			            removed.Add(place_att);
		            }
	            }
	            foreach (Attachment att in removed)
	            {
		            place.Attachments.Remove(att);
	            }
            }
            else
            {
	            // With one place the edit list holds that place's own attachments, and it replaces
	            // the place's list.
	            place.Attachments.Clear();
	            foreach (Attachment att in Attachments)
	            {
		            place.Attachments.Add(att);
	            }
            }
        }
        public override void GetPropertyError(String propertyName, object value, ErrorInfo info)
        {
            // Name is required only for a single place, because Merge sets it to null.
            if (!IsMultiple)
            {
                if (propertyName == "Name")
                {
                    Validator.StringNotEmpty(propertyName, value, info);
                }
            }
            if (propertyName == "Name" || propertyName == "SortingKey")
            {
                Validator.MaxLength(propertyName, value, 50, info);
            }
            else if (propertyName == "Note")
            {
                Validator.MaxLength(propertyName, value, 4000, info);
            }
        }

        #endregion

        #region Свойства объекта редактирования

        public override Bitmap Icon
        {
            get
            {
                return IsMultiple ? Properties.Resources.iPlaceMultiple : Properties.Resources.iPlace;
            }
        }

        public override string Text
        {
            get
            {
                return IsMultiple ? "" : String.Format("{0}", Name);
            }
        }
	
        #endregion
    }
}
