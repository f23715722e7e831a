// Example host's start part (stands in for running 017's knowledgeManager.exe with -af, whose Main and Start wait for the
// main window): the switches parsed and the administrative function performed as Start does it without UI, then the
// -o file, the stored validation system and the stored licence source printed.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using KmProgram = Cake.DomainReuser.Program;

namespace KnowledgeManagerExample
{
    public static class StartExample
    {
        /// <summary>
        /// `start -af N [-vs KM|AD] [-lf FOLDER] [-ls SERVER [-lp PORT]] -o FILE`
        /// </summary>
        public static int Run(string[] args)
        {
            string[] switches = args.Skip(1).ToArray();
            KmProgram program = new KmProgram();
            BindingFlags instance = BindingFlags.Instance | BindingFlags.NonPublic;
            typeof(KmProgram).GetMethod("ParseCommandLine", instance).Invoke(program, new object[] { switches });
            object[] function = { "-af", int.MinValue };
            MethodInfo value = typeof(KmProgram).GetMethod("GetValueParameter", instance, null, new[] { typeof(string), typeof(int).MakeByRefType() }, null);
            if (!(bool)value.Invoke(program, function))
            {
                Console.WriteLine("No -af: the interactive start (Start) shows the splash, the licence level and the connection window (WPF).");
                return 1;
            }
            Console.WriteLine("-af read as {0}", function[1]);
            typeof(KmProgram).GetMethod("PerformAdministrativeFunctions", instance).Invoke(program, new object[] { function[1], switches });

            int output = Array.FindIndex(switches, s => string.Equals(s, "-o", StringComparison.OrdinalIgnoreCase));
            if (output >= 0 && output + 1 < switches.Length && File.Exists(switches[output + 1]))
            {
                Console.WriteLine("-o {0}: {1}", switches[output + 1], File.ReadAllText(switches[output + 1]));
            }
            string validationSystem = (string)typeof(KmProgram).GetMethod("ReadValidationSystemConfigurationValue", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
            Console.WriteLine("Validation system: {0}", validationSystem);
            Privara.Licensing.UI.LicenseInfo lic = new Privara.Licensing.UI.LicenseInfo();
            Privara.Settings.BasicLicenseInfoXmlConfigurationFile.ReadLicenseInfo(ref lic);
            Console.WriteLine("Licence source: file {0} ({1}), server {2} ({3}) port {4}", lic.LicenseFolderPath, lic.UseFile, lic.ServerName, lic.UseServer, lic.Port);
            return 0;
        }
    }
}
