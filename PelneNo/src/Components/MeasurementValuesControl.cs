/*
 * Shows a list of measured values in a DevExpress grid, bound through bindingSource1, and lets the
 * user edit the value and limit columns in place. Each row is colored by its Status and Changed
 * flags, and the value and limit cells show text taken from the row object rather than the grid's
 * own formatting. Subscribers to MeasValueChanged are told when a grid cell changes, unless
 * IsLoading is set, and when the modal edit dialog is confirmed. The grid and the dialog work on
 * the same list held in dataList, and the dialog's result replaces that list and rebinds the grid.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using System.Drawing;
using System.Windows.Forms;
using PelneNo.Dao;
using PelneNo.Events;

namespace PelneNo.Components
{
    public partial class MeasurementValuesControl : DevExpress.XtraEditors.XtraUserControl
    {
        #region Public events
        /// <summary>
        /// Backing delegate for MeasValueChanged; the accessors lock on the control so that adding
        /// and removing handlers from different threads cannot lose one.
        /// </summary>
        private event MeasuredValueChanged measValueChanged;

        public event MeasuredValueChanged MeasValueChanged
        {
            add
            {
                lock (this)
                    measValueChanged += value;
            }
            remove
            {
                lock (this)
                    measValueChanged -= value;
            }
        }

        #endregion

        #region Constructor

        public MeasurementValuesControl()
        {
            InitializeComponent();
            
            // Must run after InitializeComponent, because it uses gridValues and bindingSource1,
            // which are created there.
            initBindings();
        }

        private void initBindings()
        {
            gridValues.DataSource = bindingSource1;
            // The grid shows the binding source's data directly.
            gridValues.DataMember = "";
        }

        #endregion

        #region DataList

        private IList dataList;

        public IList DataList
        {
            get { return dataList; }
            set
            {
                dataList = value;
                // Rebinding the BindingSource is enough for the grid to pick up the new rows;
                // Invalidate forces a repaint.
                bindingSource1.DataSource = dataList;
                gridValues.Invalidate();
            }
        }
        
        #endregion

        #region IsLoading
        /// <summary>
        /// While true, CellValueChanged returns early, so a caller can fill in values without them
        /// being reported as user edits.
        /// </summary>
        private bool isLoading = false;

        /// <summary>
        /// nastavitelný a lze zjistit i stav, jestli se nahrávají nebo již byly nahrány data
        /// </summary>
        public bool IsLoading
        {
            get { return isLoading; }
            set { isLoading = value; }
        }

        #endregion

        #region Bad measurement color
        /// <summary>
        /// Background for rows whose Status is false; it stays Color.Empty until the setter is
        /// called.
        /// </summary>
        private Color badColor;

        public Color BadColor
        {
            set { badColor = value; }
        }
        #endregion

        #region Events
        private void gridValuesView1_RowStyle(object sender, RowStyleEventArgs e)
        {
            MeasuredValue mv = (MeasuredValue)gridValuesView1.GetRow(e.RowHandle);

            if (mv == null) return;

            // Bad rows set BackColor2 as well as BackColor, so both ends of the appearance use
            // badColor.
            if (mv.Status)
                e.Appearance.BackColor = Color.White;
            else
                e.Appearance.BackColor = e.Appearance.BackColor2 = badColor;

            if (mv.Changed)
                e.Appearance.ForeColor = Color.DimGray; // color measured value changed
            else
                e.Appearance.ForeColor = Color.Black;
        }

        private void gridValuesView1_CustomColumnDisplayText(object sender,
                                CustomColumnDisplayTextEventArgs e)
        {
            MeasuredValue mv = (MeasuredValue)gridValuesView1.GetRow(e.RowHandle);

            if (mv == null) return;

            // AbsoluteIndex follows the designer's column order: 0 is Name, 1 is ValueText, 2 is
            // LowerLimit and 3 is UpperLimit. The value cell shows the row's string form, and the
            // limit cells show the row's limit texts instead of the columns' "f2" format.
            if (e.Column.AbsoluteIndex == 1)    // column - measured value
            {
                    e.DisplayText = "" + mv;
            }
            else if (e.Column.AbsoluteIndex == 2)
            {
                    e.DisplayText = mv.LowerLimitText;
            }
            else if (e.Column.AbsoluteIndex == 3)
            {
                    e.DisplayText = mv.UpperLimitText;
            }
        }

        private void gridValuesView1_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (isLoading) return;

            MeasuredValue mv = (MeasuredValue)gridValuesView1.GetRow(e.RowHandle);
            if (mv == null) return;
            // The handler receives the grid view as its argument, not the changed row.
            if (measValueChanged != null)
                measValueChanged(sender);
        }

        private void gridValues_ProcessGridKey(object sender, KeyEventArgs e)
        {
            ColumnView view = gridValues.FocusedView as ColumnView;
            // Enter commits the open editor, moves to the next row and opens its editor there. On
            // the last row, for example handle 4 of 5 rows, it moves the focus past the end and
            // closes the editor instead. With no editor open, Enter only opens one.
            if (e.KeyCode == Keys.Return)
            {
                if (view.IsEditorFocused)
                {
                    view.PostEditor();
                    if (view.FocusedRowHandle != view.RowCount - 1)
                    {
                        view.FocusedRowHandle++;
                        view.ShowEditor();
                    }
                    else
                    {
                        view.FocusedRowHandle++;
                        view.CloseEditor();
                    }
                }
                else
                    view.ShowEditor();

                // Marking the key as handled stops the grid's default Enter processing from
                // running as well.
                e.Handled = true;
                gridValues.Invalidate();
            }
        }

        private void gridValuesView1_ShowGridMenu(object sender, GridMenuEventArgs e)
        {
            GridView view = sender as GridView;
            GridHitInfo hi = view.CalcHitInfo(e.Point);
            // The three cell commands are enabled only when the right-click lands on a row, and
            // that row is focused so that SetFocusedRowCellValue acts on it. "Edit values" stays
            // enabled either way.
            barNotMeasured.Enabled = barLowerLimitOff.Enabled = 
                barUpperLimitOff.Enabled = hi.InRow;
            if (hi.InRow)
                view.FocusedRowHandle = hi.RowHandle;
            popupMenuGrid.ShowPopup(gridValues.PointToScreen(e.Point));
        }
        #endregion

        #region ToolTip
        private void toolTipController1_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            // Supplies a tooltip only when none is set yet and the mouse is over the grid; for
            // cells in the first visible column it shows the row's LongName.
            if (e.Info == null && e.SelectedControl == this.gridValues)
            {
                GridView view = gridValues.FocusedView as GridView;
                GridHitInfo hi = view.CalcHitInfo(e.ControlMousePosition);
                MeasuredValue dataObject = (MeasuredValue)gridValuesView1.GetRow(hi.RowHandle);

                if (hi.InRowCell && hi.Column.VisibleIndex == 0)
                {
                    string text = dataObject.LongName;
                    e.Info = new ToolTipControlInfo(
                        new GridToolTipInfo(view,
                        new CellToolTipInfo(hi.RowHandle, hi.Column, "Text")),
                        text);
                }
            }
        }
        #endregion

        #region Popup Menu
        private void popupMenuGrid_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The Tag strings assigned in the designer select the action.
            switch (e.Item.Tag.ToString())
            {
                case "NotMeasured":
                    // An empty ValueText marks the value as not measured, while the limit commands
                    // store null.
                    gridValuesView1.SetFocusedRowCellValue("ValueText", "");
                    break;
                case "LowerLimitOff":
                    gridValuesView1.SetFocusedRowCellValue("LowerLimit", null);
                    break;
                case "UpperLimitOff":
                    gridValuesView1.SetFocusedRowCellValue("UpperLimit", null);
                    break;
                case "EditValues":
                    editValues();
                    break;
            }

            // Redraws the focused row so its new color and text appear at once.
            gridValuesView1.RefreshRow(gridValuesView1.FocusedRowHandle);
            gridValuesView1.InvalidateRow(gridValuesView1.FocusedRowHandle);
        }

        private void labelValues_Click(object sender, EventArgs e)
        {
            editValues();
        }

        private void editValues()
        {
            // Hands the current list to a modal dialog. On OK the dialog's Data becomes the new
            // list, the grid is rebound, and the event is raised with a fresh object as sender,
            // since no single cell changed.
            PopupEditForm f = new PopupEditForm(RevizeResources.GetString("MeasuredValuesTitle"));
            f.AddControl(new MeasuredValuesControl());
            f.Data = dataList;
            if (f.ShowDialog(this) == DialogResult.OK)
            {
                dataList = (IList)f.Data;
                bindingSource1.DataSource = dataList;
                // Detaching and reattaching DataSource makes the grid rebuild its rows from the
                // replaced list.
                gridValues.DataSource = null;
                gridValues.DataSource = bindingSource1;
                bindingSource1.ResetBindings(false);
                
                gridValuesView1.RefreshData();
                gridValues.Invalidate();
                if (measValueChanged != null)
                    measValueChanged(new object()); // raise event
            }
        }
        #endregion
    }
}
