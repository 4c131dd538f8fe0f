/*
 * Runs the given form's message loop on a new thread, so Start returns at once instead of blocking
 * its caller.
 */
using System.Threading;
using System.Windows.Forms;

namespace PelneNo.Components
{
    public class WinformApplicationRunner : IStartable
    {
        private Thread _thread;
        private StartForm _form;

        public WinformApplicationRunner(StartForm form)
        {
            _form = form;
        }

        public void Start()
        {
            _thread = new Thread(StartApp);
            // The apartment state must be set before the thread starts, and Windows Forms needs
            // STA.
            _thread.SetApartmentState(ApartmentState.STA);
            _thread.Start();
        }

        private void StartApp()
        {
            Application.Run(_form);
        }
    }
}
