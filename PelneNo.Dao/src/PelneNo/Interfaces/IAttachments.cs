/*
 * Lets an object expose its attachments as a settable non-generic list.
 */
using System.Collections;

namespace PelneNo.Interfaces
{
    public interface IAttachments
    {
        IList Attachments { get; set; }
    }
}
