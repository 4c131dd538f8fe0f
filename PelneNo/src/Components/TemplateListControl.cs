/*
 * Shows equipment templates in a list box and returns the selected one as a popup editor's data
 * object. The default constructor loads templates through BrabeTroDao and selects the repository's
 * current template index. The other constructor shows the caller's list with its first item
 * selected. SetDataObject throws, ObjectChanged is always false, and OnOkClick and OnStornoClick
 * both return true.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using PelneNo.Dao;
using PelneNo.Interfaces;

namespace PelneNo.Components {
	public partial class TemplateListControl : DevExpress.XtraEditors.XtraUserControl, IPopupEditControl {
		public TemplateListControl() {
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			InitializeComponent();
            LoadData(BrabeTroDao<EquipmentTemplate>.FindAll("TemplateName", true));
            // Runs after LoadData, so this replaces the first-item selection that LoadData set.
            listBoxTemplates.SelectedIndex = RepositoryHelper.Repository.Templates.CurrentIndex;
		}

        public TemplateListControl(IList templates) {
            InitializeComponent();
            LoadData(templates);
        }

        #region IPopupEditControl

        public void LoadData(IList templates) {
            this.templates = templates;
            // Clearing the source first makes the list box rebind even when the same list is
            // passed again.
            listBoxTemplates.DataSource = null;
            listBoxTemplates.DataSource = templates;
            listBoxTemplates.SelectedIndex = 0;
        }

        public object GetDataObject() {
            // Reads from the stored list, so the list box's items and this list must be the same
            // collection.
            return templates[listBoxTemplates.SelectedIndex];
        }

        public void SetDataObject(object dataObject) {
            throw new NotSupportedException();
        }

        public bool ObjectChanged {
            get {
                return false;
            }
        }

        public bool OnOkClick() {
            return true;
        }

        public bool OnStornoClick() {
            return true;
        }

        private System.Collections.IList templates;
        #endregion
    }
}
