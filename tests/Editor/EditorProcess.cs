using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using Microsoft.CSharp;
using Xunit;

namespace PelneNo.Tests.Editor
{
    /// <summary>
    /// Runs a scenario (a public static method of EditorTests) in a process of its own whose program
    /// folder holds what the editor's Load and jobs read beside the program: the empty BrabeTro.sdf,
    /// Revize.xml, ff2csv.exe and the backup folder. The test process's own program folder is the
    /// test host's, which holds none of them.
    /// </summary>
    public static class EditorProcess
    {
        private static readonly Lazy<string> host = new Lazy<string>(CompileHost);

        private static string CompileHost()
        {
            string dir = Path.Combine(Path.GetTempPath(), "editor-host-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            var options = new CompilerParameters(new[] { "System.dll" }, Path.Combine(dir, "EditorHost.exe")) { GenerateExecutable = true };
            CompilerResults result = new CSharpCodeProvider().CompileAssemblyFromSource(options,
                "using System; using System.IO; using System.Reflection;" +
                " static class Host { [STAThread] static int Main(string[] a) { try {" +
                " AppDomain.CurrentDomain.AssemblyResolve += (s, e) => { string f = Path.Combine(Path.GetDirectoryName(a[0]), new AssemblyName(e.Name).Name + \".dll\");" +
                " return File.Exists(f) ? Assembly.LoadFrom(f) : null; };" +
                " Assembly.LoadFrom(a[0]).GetType(a[1]).GetMethod(a[2]).Invoke(null, null); return 0; }" +
                " catch (Exception e) { Console.Error.WriteLine((e.InnerException ?? e).ToString()); return 1; } } }");
            Assert.False(result.Errors.HasErrors, "EditorHost.exe did not compile");
            return options.OutputAssembly;
        }

        public static void Run(string scenario)
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            string dir = Path.Combine(Path.GetTempPath(), "brabetro-editor-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "backup"));
            // Mono's file dialogs start on the desktop folder and refuse to work when it is missing.
            Directory.CreateDirectory(Path.Combine(dir, "Desktop"));
            foreach (string file in new[] { "BrabeTro.sdf", "Revize.xml", "ff2csv.exe", "ff2csv.exe.config" })
                File.Copy(Path.Combine(bin, file), Path.Combine(dir, file));
            File.Copy(host.Value, Path.Combine(dir, "EditorHost.exe"));

            var start = new ProcessStartInfo("mono", string.Format("\"{0}\" \"{1}\" {2} {3}", Path.Combine(dir, "EditorHost.exe"),
                typeof(EditorProcess).Assembly.Location, typeof(EditorTests).FullName, scenario))
            {
                UseShellExecute = false,
                RedirectStandardError = true,
                RedirectStandardOutput = true,
                WorkingDirectory = dir
            };
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            start.EnvironmentVariables["HOME"] = dir;
            using (Process p = Process.Start(start))
            {
                var output = new System.Text.StringBuilder();
                p.OutputDataReceived += (s, e) => output.AppendLine(e.Data);
                p.BeginOutputReadLine();
                string errors = p.StandardError.ReadToEnd();
                bool done = p.WaitForExit(120000);
                if (!done)
                    p.Kill();
                Assert.True(done && p.ExitCode == 0, scenario + " failed (" + (done ? "exit " + p.ExitCode : "timeout") + "):\n" + errors + output);
            }
            Directory.Delete(dir, true);
        }
    }
}
