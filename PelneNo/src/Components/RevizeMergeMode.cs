/*
 * Merge strategies to choose from: Special, Update or Overwrite.
 */
namespace PelneNo.Components {
    public enum RevizeMergeMode
    {
        Special,
        Update,
        Overwrite
    }
}
