/*
 * Holds one ManualResetEvent, created unsignaled and exposed read-only through ExitThreadEvent.
 */
using System.Threading;


namespace PelneNo.Events
{
    class ComunicationEventsArgs
    {

        #region private EventWaitHandle _exitThreadEvent;
        private EventWaitHandle _exitThreadEvent;
        #endregion

        #region public ComunicationEventsArgs()

        public ComunicationEventsArgs()
        {
            // After Set, the event stays signaled and releases every waiter until it is reset.
            this._exitThreadEvent = new ManualResetEvent
                (false);
        }

        #endregion

        #region public EventWaitHandle ExitThreadEvent

        public EventWaitHandle ExitThreadEvent
        {
            get
            {
                return this._exitThreadEvent;
            }
        }

        #endregion

    }

}
