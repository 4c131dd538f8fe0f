/*
 * Runs a RevexBinaryExport build, typically on a worker thread. makeData takes the shared
 * NHibernate lock, opens its own session, builds the data, stores any exception message, closes
 * the session and then signals ExitDataEvent. Callers should wait on that event before they read
 * GetExceptionError (empty means nothing was thrown) and call SaveFile.
 */
using System;
using System.Collections;
using System.Threading;
using NHibernate;
using PelneNo.Dao;

namespace PelneNo.Components {
  /// <summary>
  /// Tato třída je nadřazená nad třídou RevexBinaryExport z hlediska rozhraní a typů vstupních parametrů.
  /// </summary>
  class MakeBinaryData {
    private RevexBinaryExport re;
    private IList templates;
    private IList selection;
    private EngineeringInspector inspector;
    private String errorString = "";
    /// <summary>
    /// This is a manual-reset event, so once makeData sets it, it stays signalled for every waiter.
    /// </summary>
    private EventWaitHandle _exitMakeDataEvent = new ManualResetEvent(false);
    public EventWaitHandle ExitDataEvent { get { return _exitMakeDataEvent; } }

    public MakeBinaryData(ref RevexBinaryExport r, IList templ, IList sel, EngineeringInspector insp) {
      this.re = r;
      this.templates = templ;
      this.selection = sel;
      this.inspector = insp;
    }

    public void makeData() {
      ISession session;

      lock (NHibernateHelper.LockObject) {
        session = NHibernateHelper.OpenSession();
        try {
          re.MakeBinaryData(selection, templates, inspector, session);
        } catch (Exception e) {
          // Every exception is caught here, so the CloseSession call below always runs and the
          // lock is released normally.
          this.errorString = e.Message;
        }
        NHibernateHelper.CloseSession(session);
      }
      _exitMakeDataEvent.Set();
    }

    public String GetExceptionError() {
      return this.errorString;
    }

    public bool SaveFile(String fname) {
      return re.SaveFile(fname);
    }

  }
}
