/*
 * Kinds of tree node, with None as the first member.
 */
namespace PelneNo.Components
{
    public enum RevizeNodeType
    {
        None,
        Customer,
        Place,
        Equipment,
        Measurement
    }
}
