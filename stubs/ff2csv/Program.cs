// Stand-in for the outside R2051 converter (another program, not had): "ff2csv import <folder>"
// puts the CSV files of the chosen R2051 data folder into the "import" folder beside itself, where
// the BrabeTro import reads them, and exits 0; it exits 1 when the folder holds no CSV file.
using System;
using System.IO;

namespace ff2csv
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 2 || args[0] != "import" || !Directory.Exists(args[1]))
                return 1;
            string[] files = Directory.GetFiles(args[1], "*.csv");
            if (files.Length == 0)
                return 1;
            string target = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "import");
            Directory.CreateDirectory(target);
            foreach (string file in files)
                File.Copy(file, Path.Combine(target, Path.GetFileName(file)), true);
            return 0;
        }
    }
}
