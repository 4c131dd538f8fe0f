/*
 * Delegate signatures for measurement update, save and cancel-edit events, using
 * MeasurementControlEventArgs.
 */
namespace PelneNo.Events {
	public delegate void MeasurementUpdateEventHandler(object sender, MeasurementControlEventArgs e);
	public delegate void MeasurementSaveEventHandler(object sender, MeasurementControlEventArgs e);
	public delegate void MeasurementCancelEditEventHandler(object sender, MeasurementControlEventArgs e);
}
