/*
 * Delegate signatures for customer control update, selection, save and cancel-edit events, all
 * carrying CustomerControlEventArgs.
 */
namespace PelneNo.Events {
	public delegate void CustomerUpdateEventHandler(object sender, CustomerControlEventArgs e);
	public delegate void CustomerSelectionEventHandler(object sender, CustomerControlEventArgs e);
	public delegate void CustomerSaveEventHandler(object sender, CustomerControlEventArgs e);
	public delegate void CustomerCancelEditEventHandler(object sender, CustomerControlEventArgs e);


}
