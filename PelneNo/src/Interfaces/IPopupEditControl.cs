/*
 * Popup editor contract: a data object in and out, a changed flag, and OK and Storno handlers.
 */
namespace PelneNo.Interfaces
{
    public interface IPopupEditControl
    {

        object GetDataObject();
        void SetDataObject(object dataObject);
        bool ObjectChanged { get; }

        bool OnOkClick();
        bool OnStornoClick();
    }
}
