/*
 * Delegate signatures for equipment control update, select, save and cancel-edit events. Each one
 * takes the sender and an EquipmentControlEventArgs.
 */
namespace PelneNo.Events {
	public delegate void EquipmentUpdateEventHandler(object sender, EquipmentControlEventArgs e);
	public delegate void EquipmentSelectEventHandler(object sender, EquipmentControlEventArgs e);
	public delegate void EquipmentSaveEventHandler(object sender, EquipmentControlEventArgs e);
	public delegate void EquipmentCancelEditEventHandler(object sender, EquipmentControlEventArgs e);
}
