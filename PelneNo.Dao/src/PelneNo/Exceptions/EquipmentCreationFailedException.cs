/*
 * Defines an exception for failed equipment creation, built on ApplicationException with the usual
 * message and inner-exception constructors and serialization support.
 */
using System;

namespace PelneNo.Exceptions
{
    [Serializable]
    public class EquipmentCreationFailedException : ApplicationException
    {
        public EquipmentCreationFailedException()
        {
        }

        public EquipmentCreationFailedException(string message) : base(message)
        {
        }

        public EquipmentCreationFailedException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Serialization rebuilds the exception through this constructor, because the Serializable
        /// attribute on the class does not provide it.
        /// </summary>
        protected EquipmentCreationFailedException(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context) { }
    }
}
