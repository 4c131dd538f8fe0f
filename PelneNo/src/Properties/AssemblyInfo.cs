using System.Reflection;

[assembly: AssemblyTitle("PelneNo")]
[assembly: AssemblyProduct("BrabeTro")]
[assembly: AssemblyVersion("2.5.0.0")]
[assembly: AssemblyFileVersion("2.5.0.0")]
