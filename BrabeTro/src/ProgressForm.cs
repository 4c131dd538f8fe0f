using System;
using System.Drawing;
using System.Windows.Forms;

namespace BrabeTro
{
    /// <summary>One progress window at a time; calls made while none is open do nothing.</summary>
    public class ProgressForm : Form
    {
        private static ProgressForm form;
        private readonly ProgressBar bar = new ProgressBar();

        private ProgressForm()
        {
            Text = "Probíhá zpracování...";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            ControlBox = false;
            ClientSize = new Size(300, 40);
            bar.Bounds = new Rectangle(10, 10, 280, 20);
            Controls.Add(bar);
        }

        public static void StartProgressForm(int steps)
        {
            if (form == null)
            {
                form = new ProgressForm();
                form.Show();
            }
            Reset(steps);
        }

        public static void Reset(int steps)
        {
            if (form == null)
                return;
            form.bar.Maximum = Math.Max(steps, 1);
            form.bar.Value = 0;
            form.Refresh();
        }

        public static void Increment()
        {
            if (form == null)
                return;
            if (form.bar.Value < form.bar.Maximum)
                form.bar.Value++;
            form.bar.Refresh();
        }

        public static void CloseProgressForm()
        {
            if (form == null)
                return;
            form.Close();
            form.Dispose();
            form = null;
        }
    }

    /// <summary>The window shown while the program starts; the main form's Load closes it.</summary>
    public class SplashForm : Form
    {
        private static SplashForm splash;

        private SplashForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            BackColor = Color.White;
            ClientSize = new Size(320, 120);
            Controls.Add(new Label
            {
                Text = "BrabeTro\n\nNačítání dat...",
                Dock = DockStyle.Fill,
                TextAlign = ContentAlignment.MiddleCenter,
                Font = new Font("Tahoma", 12F, FontStyle.Bold)
            });
        }

        public static void ShowSplash()
        {
            splash = new SplashForm();
            splash.Show();
            splash.Refresh();
        }

        public static void CloseSplash()
        {
            if (splash == null)
                return;
            splash.Close();
            splash.Dispose();
            splash = null;
        }
    }
}
