using System;

namespace PelneNo.Components {
    /// <summary>
    /// Carries one merge result to RevizeMergeEventHandler listeners; MainNode and Added are
    /// read-only once built.
    /// </summary>
    public partial class RevizeMergeEventArgs
    {
        private Object mainNode;
        private Object added;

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
            this.Message = message;
            this.mainNode = mainNode;
            this.added = added;
        }
    }
}
