using System;
using System.Collections.Generic;
using System.IO;
using Core.CompilationMode.Enums;

namespace Core.CompilationMode
{
    /// <summary>
    /// Reads the compilation modes from the mode file beside the program.
    /// </summary>
    public static partial class CompilationModeReader
    {
        /// <summary>
        /// Mode file: one mode name (or number) per line.
        /// </summary>
        public const string CompilationModeFileName = "CompilationMode.txt";

        /// <summary>
        /// The verification and validation modes in the file. A missing file gives an empty list
        /// and a message; a line that names no mode is skipped and named in the message.
        /// </summary>
        public static List<CompilationModeEnumForVV> ReadCompilationModeVVFromFile(out string errorMessage)
        {
            errorMessage = string.Empty;
            List<CompilationModeEnumForVV> result = new List<CompilationModeEnumForVV>();
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, CompilationModeFileName);
            if (!File.Exists(path))
            {
                errorMessage = "Compilation mode file not found: " + path;
                return result;
            }

            foreach (string line in File.ReadAllLines(path))
            {
                string name = line.Trim();
                if (name.Length == 0)
                {
                    continue;
                }
                if (Enum.TryParse(name, true, out CompilationModeEnumForVV mode) && Enum.IsDefined(typeof(CompilationModeEnumForVV), mode))
                {
                    result.Add(mode);
                }
                else
                {
                    errorMessage += "Unknown compilation mode: " + name + Environment.NewLine;
                }
            }
            return result;
        }
    }
}
