/*
 * Contract for objects with a read-only uid plus settable creation and modification timestamps.
 */
using System;

namespace PelneNo.Interfaces
{
    public interface IVersionedObject
    {
        int uid { get; }

        DateTime CreatedDate { get; set;}
        DateTime ModifiedDate { get; set; }
    }
}
