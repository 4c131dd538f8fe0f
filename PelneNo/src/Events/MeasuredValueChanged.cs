/*
 * Signature for a notification that carries only the sender.
 */
namespace PelneNo.Events {
	public delegate void MeasuredValueChanged(object sender);
}
