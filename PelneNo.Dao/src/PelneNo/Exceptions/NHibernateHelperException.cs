/*
 * Exception type whose four constructors pass message, inner exception or serialized data straight
 * to Exception.
 */
using System;
using System.Runtime.Serialization;

namespace PelneNo.Exceptions {
    [Serializable]
    public class NHibernateHelperException : Exception {
        public NHibernateHelperException()
        { }

        public NHibernateHelperException(string message)
            : base(message)
        { }

        public NHibernateHelperException(string message, Exception innerException)
            : base(message, innerException)
        { }

        /// <summary>
        /// Deserialization constructor; with the Serializable attribute it lets instances be
        /// rebuilt from serialized data.
        /// </summary>
        protected NHibernateHelperException(
            SerializationInfo info,
            StreamingContext context)
            : base(info, context)
        { }
    }
}
