/*
 * Defines a serializable exception for tree-list errors, with one constructor that folds a list of
 * error strings into the message.
 */
using System;
using System.Runtime.Serialization;

namespace PelneNo.Exceptions
{
    [Serializable]
    public class TreeListException : Exception
    {
        public TreeListException()
        {
        }

        public TreeListException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Joining with "\n  " indents every error but the first, so "Bad", ["a","b"] gives
        /// "Bad:\na\n  b".
        /// </summary>
        public TreeListException(string message, string[] errors)
            : base(message + ":\n" +  string.Join("\n  ", errors))
        {
        }
        public TreeListException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected TreeListException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
