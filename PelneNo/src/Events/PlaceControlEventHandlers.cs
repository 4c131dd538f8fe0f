/*
 * Delegate signatures for place control update, selection, save and cancel-edit events, all
 * carrying PlaceControlEventArgs.
 */
namespace PelneNo.Events {
    public delegate void PlaceUpdateEventHandler(object sender, PlaceControlEventArgs e);
    public delegate void PlaceSelectionEventHandler(object sender, PlaceControlEventArgs e);
    public delegate void PlaceSaveEventHandler(object sender, PlaceControlEventArgs e);
    public delegate void PlaceCancelEditEventHandler(object sender, PlaceControlEventArgs e);
    
}
