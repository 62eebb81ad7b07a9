using System.Reflection;

[assembly: AssemblyTitle("GALVEFEN Trident Receiver SR Series")]
[assembly: AssemblyDescription("Selects, configures and logs GALVEFEN Trident SR Series acoustic tag receivers, runs their diagnostics and filters their data files.")]
[assembly: AssemblyCompany("GALVEFEN")]
[assembly: AssemblyProduct("GALVEFEN Trident Receiver SR Series")]
[assembly: AssemblyCopyright("Copyright © 2010 GALVEFEN")]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
