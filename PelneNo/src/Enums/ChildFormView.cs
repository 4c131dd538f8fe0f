/*
 * Views a child window can switch between through ChangeView.
 */
namespace PelneNo.Enums
{
    public enum ChildFormView
    {
        Tree,
        Planner,
        Table,
        Log
    }
}
