using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using PelneNo.Dao;
using PelneNo.Interfaces;

namespace PelneNo.Components {
	public partial class UserValuesControl : DevExpress.XtraEditors.XtraUserControl {
		public UserValuesControl() {
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			InitializeComponent();
		}

        #region Accessible properties

        private EventHandler dataChanged;
        [Category("Data")]
      	public event EventHandler DataChanged {
			add { dataChanged += value; }
			remove { dataChanged -= value; }
		}

        /// <summary>
        /// The getter returns the control's own BindingSource; the setter makes that BindingSource
        /// wrap the object the given one holds, so the grid stays bound to bindingSource1. (A
        /// BindingSource over another BindingSource fails under Mono, "list position", when the
        /// other one switches from a type to an object.)
        /// </summary>
        [Category("Appearance")]
        public BindingSource DataSource {
            get { return bindingSource1; }
            set { value.DataSourceChanged += delegate { bindingSource1.DataSource = value.DataSource; }; }
        }

        [Category("Appearance")]
        public String DataMember {
            get { return bindingSource1.DataMember; }
            set { bindingSource1.DataMember = value; }
        }

        public void RefreshData() {
            // Detaching and reattaching the source makes the grid rebuild its rows.
            gridValues.DataSource = null;
            gridValues.DataSource = bindingSource1;
            bindingSource1.ResetBindings(false);
		}

        #endregion

        #region Down events

        /// <summary>
        /// Enter walks the grid: posts the edit, goes from Name to Value in the same row, then from
        /// Value to Name of the next row. On the last row it steps past the end and closes the
        /// editor. Handled stops the grid's own Enter handling.
        /// </summary>
        private void gridValues_ProcessGridKey(object sender, KeyEventArgs e) {
            DevExpress.XtraGrid.Views.Base.ColumnView view = gridValues.FocusedView as DevExpress.XtraGrid.Views.Base.ColumnView;
            if (e.KeyCode == Keys.Return) {
                if (view.IsEditorFocused){
                    view.PostEditor();
						if (view.FocusedColumn.AbsoluteIndex == 0){
							view.FocusedColumn = view.Columns[1];
							view.ShowEditor();
						}else if (view.FocusedRowHandle != view.RowCount - 1) {
							view.FocusedColumn = view.Columns[0];
							view.FocusedRowHandle++;
							view.ShowEditor();
						}
						else {
							view.FocusedRowHandle++;
							view.CloseEditor();
						}
				    }
				    else {
					    view.ShowEditor();
				    }
                	e.Handled = true;
					gridValues.Invalidate();
				}
        }

        private void gridValuesView1_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e) {
            if (dataChanged != null) 
                dataChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Button 0 blanks both cells and flags the entry Deleted instead of removing it, so the
        /// row stays in the list. The entry is taken from the view by the focused row handle.
        /// </summary>
        private void repositoryItemButtonEdit1_ButtonClick(object sender, ButtonPressedEventArgs e) {
            if (e.Button.Index == 0) {
                DevExpress.XtraGrid.Views.Base.ColumnView view = gridValues.FocusedView as DevExpress.XtraGrid.Views.Base.ColumnView;
                UserValue v = (UserValue) view.GetRow(view.FocusedRowHandle);
                gridValuesView1.SetFocusedRowCellValue("Name", "");
                gridValuesView1.SetFocusedRowCellValue("Value", "");
                v.Deleted = true;
                view.FocusedColumn = view.Columns[0];
                view.FocusedRowHandle++;
                view.CloseEditor();
            }
        }

        #endregion
    }
}
