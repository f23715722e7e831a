using System;
using System.IO;
using System.Reflection;

namespace Garravik.RmsConnectionManager.Tests
{
    /// <summary>
    /// Mono has no WPF: the classes naming WPF types (the dialogs' contract, the window's delegates) load
    /// on the stand-ins copied beside the tests.
    /// </summary>
    internal static class WpfStandIns
    {
        private static bool registered;

        internal static void Register()
        {
            if (registered)
            {
                return;
            }
            registered = true;
            AppDomain.CurrentDomain.AssemblyResolve += (sender, e) =>
            {
                string name = new AssemblyName(e.Name).Name;
                string file = name == "PresentationFramework" ? "OfficeHost.PresentationFramework.dll" : name == "PresentationCore" ? "PresentationCore.StandIn.dll" : null;
                return file == null ? null : Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file));
            };
        }
    }
}
