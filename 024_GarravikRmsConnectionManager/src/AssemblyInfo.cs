#region

using System.Reflection;

#endregion

[assembly: AssemblyTitle("RmsConnectionManager")]

[assembly: AssemblyCopyright("Copyright ©  2018")]

[assembly: AssemblyVersion("18.5.8510.29304")]

[assembly: AssemblyFileVersion("18.5.8510.29303")]
