using System;
using System.Windows.Forms;

namespace BrabeTro
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            SplashForm.ShowSplash();
            Application.Run(new BrabeTroForm());
        }
    }
}
