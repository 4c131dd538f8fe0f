/*
 * Signature of handlers that receive a RevizeMergeEventArgs merge result.
 */
namespace PelneNo.Components {
    public delegate void RevizeMergeEventHandler(object sender, RevizeMergeEventArgs e);
}
