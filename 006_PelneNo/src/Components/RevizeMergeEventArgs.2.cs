using System;

namespace PelneNo.Components {
    /// <summary>
    /// Carries one merge result to RevizeMergeEventHandler listeners; all values are read-only once
    /// built.
    /// </summary>
    public class RevizeMergeEventArgs : EventArgs
    {
        private RevizeMergeMessage message;
        private Object mainNode;
        private Object added;

        public RevizeMergeMessage Message
        {
            get
            {
                return message;
            }
        }

        /// <summary>
        /// The existing node the merge step applies to.
        /// </summary>
        public Object MainNode
        {
            get
            {
                return mainNode;
            }
        }

        /// <summary>
        /// The object added or changed by this step; it may be null for messages that add nothing.
        /// </summary>
        public Object Added
        {
            get
            {
                return added;
            }
        }

        public RevizeMergeEventArgs(RevizeMergeMessage message, Object mainNode, Object added)
        {
            this.message = message;
            this.mainNode = mainNode;
            this.added = added;
        }
    }
}
