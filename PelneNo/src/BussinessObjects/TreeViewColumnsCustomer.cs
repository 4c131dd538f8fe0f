/*
 * Column identifiers for the customer tree view, with None as zero.
 */
namespace PelneNo.BussinessObjects {
    public enum TreeViewColumnsCustomer
    {
        None = 0,
        Id,
        Firm,
        ICO,
        DIC,
        SortingKey
    }

}
