using System;
using System.Windows.Forms;
using PelneNo.Components;

namespace PelneNo
{
    static class Program
    {
        /// <summary>
        /// Builds and runs StartForm on the main thread. WinformApplicationRunner would run a form
        /// built on this thread from a thread of its own, and there the timer that StartForm
        /// enables in its constructor (it drives the automatic receive) never ticks.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            StartForm form = new StartForm();
            // A StartForm that could not set up its storage folder has said so and disposed itself.
            if (!form.IsDisposed)
                Application.Run(form);
        }
    }
}
