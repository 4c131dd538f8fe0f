using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars;
using PelneNo.Components;

namespace PelneNo.Tests.PelneNo
{
    /// <summary>
    /// Runs PelneNo's main window as its Main does, with the storage folder in the home folder,
    /// and answers the modal dialogs it opens (by default with Cancel), keeping their texts.
    /// The tests run with HOME in a temporary folder (README), and the programs' folder is the
    /// test folder, where config.ini is kept.
    /// </summary>
    public sealed class PelneNoApp : IDisposable
    {
        public static readonly string Storage = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "BrabeTro 2");
        public static readonly string ConfigFile = Path.Combine(Application.StartupPath, "config.ini");

        public readonly List<string> Dialogs = new List<string>();
        public Func<Form, DialogResult> Answer = f => DialogResult.Cancel;
        public StartForm Form;
        private readonly System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 100 };

        /// <summary>The next start is a first run: no config.ini and no storage folder.</summary>
        public static void ForgetStorage()
        {
            if (!Storage.StartsWith(Path.GetTempPath()))
                throw new InvalidOperationException("The tests run with HOME in a temporary folder (README).");
            File.Delete(ConfigFile);
            if (Directory.Exists(Storage))
                Directory.Delete(Storage, true);
        }

        public PelneNoApp Start()
        {
            if (!File.Exists(ConfigFile) || !Directory.Exists(Storage))
                ForgetStorage();
            // The device library is loaded once per process: each start finds it as a new process would.
            Comunication.Instance.ResetComLib();
            closer.Tick += delegate { AnswerDialogs(); };
            closer.Start();
            Form = new StartForm();
            Form.Show();
            Pump(500);
            return this;
        }

        /// <summary>
        /// Starts from a first run with an empty device, and waits until the start's automatic
        /// receive has told that the device holds no data.
        /// </summary>
        public static PelneNoApp StartEmpty()
        {
            ForgetStorage();
            string device = Path.Combine(Path.GetDirectoryName(Storage), "empty.mem");
            File.WriteAllBytes(device, new byte[0]);
            Environment.SetEnvironmentVariable("BRABETRO_DEVICE_MEMORY", device);
            var app = new PelneNoApp().Start();
            for (int i = 0; i < 100 && !app.Dialogs.Contains("MessageBoxForm: BrabeTro: Přístroj neobsahuje žádná data."); i++)
                Pump(100);
            return app;
        }

        /// <summary>Leaves no files of a session to be reopened by the next start.</summary>
        public static void Forget()
        {
            Environment.SetEnvironmentVariable("BRABETRO_DEVICE_MEMORY", null);
            ForgetStorage();
        }

        private void AnswerDialogs()
        {
            foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
            {
                FieldInfo text = dialog.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                Dialogs.Add(dialog.GetType().Name + ": " + dialog.Text + (text == null ? "" : ": " + text.GetValue(dialog)));
                dialog.DialogResult = Answer(dialog);
            }
        }

        /// <summary>Runs the message loop for a while, as a user waiting would.</summary>
        public static void Pump(int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Moves the mouse to the middle of a part of the control and clicks or presses keys there through the X server, as a user does;
        /// then runs the message loop for wait milliseconds (none: the caller's loop takes the input).
        /// </summary>
        public static void User(Control control, System.Drawing.Rectangle part, string action, int wait = 500)
        {
            System.Drawing.Point p = control.PointToScreen(new System.Drawing.Point(part.X + part.Width / 2, part.Y + part.Height / 2));
            Xdotool("mousemove " + p.X + " " + p.Y + " " + action);
            Pump(wait);
        }

        private static void Xdotool(string arguments)
        {
            using (var xdotool = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("xdotool", arguments) { UseShellExecute = false }))
                xdotool.WaitForExit();
        }

        /// <summary>
        /// Presses keys through the X server while a message loop runs as Main's Application.Run does: Mono's DoEvents,
        /// which Pump runs, hands no key to the focused control's ProcessCmdKey (where an MDI child closes on Ctrl+F4).
        /// </summary>
        public static void KeyInMessageLoop(string keys)
        {
            var context = new ApplicationContext();
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            bool pressed = false;
            timer.Tick += delegate
            {
                if (pressed)
                {
                    timer.Stop();
                    context.ExitThread();
                    return;
                }
                pressed = true;
                timer.Interval = 500;
                Xdotool("key " + keys);
            };
            timer.Start();
            Application.Run(context);
            timer.Dispose();
        }

        /// <summary>Clicks the main window's menu or toolbar item of that name.</summary>
        public void Click(string item)
        {
            ((BarItem)Field(Form, item)).PerformClick();
            Pump(300);
        }

        public static object Field(object owner, string name)
        {
            for (Type t = owner.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo field = t.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (field != null)
                    return field.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        public static List<Control> All(Control parent)
        {
            var all = new List<Control>();
            foreach (Control c in parent.Controls)
            {
                all.Add(c);
                all.AddRange(All(c));
            }
            return all;
        }

        /// <summary>Types the path into an open or save dialog and confirms it; false for another form.</summary>
        public static bool TypeFileName(Form dialog, string path)
        {
            var all = All(dialog);
            var name = all.OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown && !c.GetType().Name.Contains("Dir"));
            if (name == null)
                return false;
            name.Text = path;
            all.OfType<Button>().First(b => b.Text.Contains("Open") || b.Text.Contains("Save")).PerformClick();
            return true;
        }

        public ChildForm ActiveChild { get { return (ChildForm)Form.ActiveMdiChild; } }

        public void Dispose()
        {
            if (!Form.IsDisposed)
                Form.Close();
            // A close that an answer cancelled leaves the form open, with its device thread: that is
            // stopped as the program's end stops it, so it cannot take the next start's device link.
            Form.CloseConnectionRun();
            for (int i = 0; i < 50 && Form.IsConectionRunning(); i++)
                Pump(100);
            Pump(300);
            closer.Stop();
            closer.Dispose();
            Form.Dispose();
        }
    }
}
