using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Core.CompilationMode.Enums;

namespace Core.CompilationMode
{
    public static partial class CompilationModeReader
    {
        /// <summary>
        /// The knowledge manager's modes in the mode file. The program's title (the entry assembly's title, else its
        /// name) is given first, so it is set even when the file can't be read: a missing file throws, and a line that
        /// names no mode throws with the line.
        /// </summary>
        public static List<CompilationModeEnumForKM> ReadCompilationModeKMFromFile(ref string assemblyTitle)
        {
            Assembly entry = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
            AssemblyTitleAttribute title = (AssemblyTitleAttribute)Attribute.GetCustomAttribute(entry, typeof(AssemblyTitleAttribute));
            assemblyTitle = title != null && !string.IsNullOrWhiteSpace(title.Title) ? title.Title : entry.GetName().Name;

            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, CompilationModeFileName);
            List<CompilationModeEnumForKM> result = new List<CompilationModeEnumForKM>();
            foreach (string line in File.ReadAllLines(path))
            {
                string name = line.Trim();
                if (name.Length == 0)
                {
                    continue;
                }
                if (!Enum.TryParse(name, true, out CompilationModeEnumForKM mode) || !Enum.IsDefined(typeof(CompilationModeEnumForKM), mode))
                {
                    throw new FormatException("Unknown compilation mode: " + name);
                }
                result.Add(mode);
            }
            return result;
        }
    }
}
