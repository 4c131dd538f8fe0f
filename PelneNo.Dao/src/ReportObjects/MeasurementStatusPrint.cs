/*
 * Turns a MeasurementStatus into report fields: text for codes 0 to 2 (other codes leave Text
 * null), the raw code, and a pass flag.
 */
using System;

namespace PelneNo.Dao.ReportObjects
{
	public class MeasurementStatusPrint
	{
		public MeasurementStatusPrint(MeasurementStatus mstat)
		{
			switch (mstat.Status)
			{
				case 0:
					this.Text = "Neprovedeno";
					break;
				case 1:
					this.Text = "Nevyhovuje";
					break;
				case 2:
					this.Text = "Vyhovuje";
					break;
			}

			this.Index = mstat.Status;
			// True unless the check was done and not ok.
			this.Status = !mstat.Done || mstat.Ok;
		}

		public string Text { get; set; }

		public int Index { get; set; }

		public bool Status { get; set; }
	}
}
