using System.Reflection;

[assembly: AssemblyTitle("SE Explorer")]
[assembly: AssemblyProduct("SE Explorer")]
[assembly: AssemblyVersion("0.0.19.0")]
