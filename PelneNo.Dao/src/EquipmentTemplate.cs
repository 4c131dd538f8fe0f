/*
 * A named equipment template that adds a shortcut byte, a reserved flag and created and modified
 * timestamps to the shared equipment data of EquipmentBase. Both timestamps are set to the same
 * local time when the object is constructed, and nothing in this class changes them afterwards.
 */
using System;
using Iesi.Collections.Generic;
using PelneNo.Interfaces;

namespace PelneNo.Dao
{
    public class EquipmentTemplate : EquipmentBase, IVersionedObject, IAttachments
    {
        protected byte shortCut;
        protected bool reserved;
        protected DateTime createdDate;
        protected DateTime modifiedDate;

        /// <summary>
        /// Starting as an empty string means TemplateName and ToString return empty rather than
        /// null until a null is set explicitly.
        /// </summary>
        protected string templateName = "";

        #region Constructors

        public EquipmentTemplate()
        {
            createdDate = modifiedDate = DateTime.Now;
        }

        public EquipmentTemplate(string templateName)
            : this()
        {
            this.templateName = templateName;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Read-only view of the id field declared in the base class; no setter exists here.
        /// </summary>
        public virtual int uid
        {
            get { return id; }
        }

        public virtual string TemplateName 
        {
            get { return templateName; }
            set { templateName = value; }
        }

        /// <summary>
        /// EquipmentTemplateDao.Clone resets this to 0 and LoadFromXML falls back to 0 when the
        /// stored text does not parse.
        /// </summary>
        public virtual byte ShortCut
        {
            get { return shortCut; }
            set { shortCut = value; }
        }

        public virtual bool Reserved
        {
            get { return reserved; }
            set { reserved = value; }
        }

        #endregion

        #region Overrides

        public override string ToString()
        {
            return this.TemplateName;
        }

        #endregion

        #region IVersionedObject Members

        public virtual DateTime CreatedDate
        {
            get
            {
                return createdDate;
            }
            set
            {
                createdDate = value;
            }
        }

        public virtual DateTime ModifiedDate
        {
            get
            {
                return modifiedDate;
            }
            set
            {
                modifiedDate = value;
            }
        }
        #endregion
    }
}
