using System.Reflection;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("AngularTemplate")]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("1.0.0.0")]
