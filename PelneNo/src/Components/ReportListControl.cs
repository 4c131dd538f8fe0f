using System;
using System.Collections;
using PelneNo.Dao;
using PelneNo.Interfaces;

namespace PelneNo.Components {
	/// <summary>
	/// A list of report layouts to pick one from; PositionChanged tells that the pick moved.
	/// </summary>
	public class ReportListControl : DevExpress.XtraEditors.XtraUserControl, IPopupEditControl {
		private DevExpress.XtraEditors.ListBoxControl listBoxReports;
		private IList reports;

		public event EventHandler PositionChanged;

		public ReportListControl() {
			InitializeComponent();
		}

		public ReportListControl(IList reports) : this() {
			LoadData(reports);
		}

		private void InitializeComponent() {
			this.listBoxReports = new DevExpress.XtraEditors.ListBoxControl();
			this.listBoxReports.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listBoxReports.Name = "listBoxReports";
			this.listBoxReports.SelectedIndexChanged += delegate {
				if (PositionChanged != null)
					PositionChanged(this, EventArgs.Empty);
			};
			this.Controls.Add(this.listBoxReports);
			this.Name = "ReportListControl";
			this.Size = new System.Drawing.Size(208, 227);
		}

		public void LoadData(IList reports) {
			this.reports = reports;
			listBoxReports.DataSource = null;
			listBoxReports.DataSource = reports;
			listBoxReports.SelectedIndex = reports.Count > 0 ? 0 : -1;
		}

		#region IPopupEditControl

		/// <summary>
		/// The selected report, or null when the list is empty.
		/// </summary>
		public object GetDataObject() {
			int i = listBoxReports.SelectedIndex;
			return i >= 0 && i < reports.Count ? reports[i] : null;
		}

		/// <summary>
		/// Shows the list again (a renamed report shows its new name) and selects the report with
		/// the same uid.
		/// </summary>
		public void SetDataObject(object dataObject) {
			Report report = (Report)dataObject;
			LoadData(reports);
			for (int i = 0; i < reports.Count; i++) {
				if (((Report)reports[i]).uid == report.uid)
					listBoxReports.SelectedIndex = i;
			}
		}

		/// <summary>
		/// The list only picks a report, so nothing is ever edited.
		/// </summary>
		public bool ObjectChanged {
			get { return false; }
		}

		public bool OnOkClick() {
			return GetDataObject() != null;
		}

		public bool OnStornoClick() {
			return true;
		}

		#endregion
	}
}
