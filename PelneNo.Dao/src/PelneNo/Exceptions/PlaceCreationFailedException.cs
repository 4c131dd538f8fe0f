using System;

namespace PelneNo.Exceptions
{
    /// <summary>
    /// Výjimka která je vyhozena v případě chyby při pokusu o vytvoření umístění.
    /// </summary>
    [Serializable()]
    public class PlaceCreationFailedException : System.ApplicationException
    {

        public PlaceCreationFailedException() { }
        public PlaceCreationFailedException(string message) : base(message) { }
        public PlaceCreationFailedException(string message, System.Exception innerException) : base(message, innerException) { }
        /// <summary>
        /// Required for the Serializable attribute to work: rebuilds the exception, message
        /// included, when it is deserialized.
        /// </summary>
        protected PlaceCreationFailedException(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context) : base(info, context) { }

    }

}
