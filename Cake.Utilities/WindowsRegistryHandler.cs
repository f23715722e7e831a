using System;
using Microsoft.Win32;

namespace Cake.Utilities
{
    /// <summary>
    /// The Excel driver's guess of a column's type: with TypeGuessRows other than 0 it reads only the first rows, and
    /// a column of long texts that starts short is cut. The fix sets it to 0 (every row is read), which needs
    /// administrative rights.
    /// </summary>
    public static class WindowsRegistryHandler
    {
        private const string TypeGuessRows = "TypeGuessRows";

        private static readonly string[] ExcelEngineKeys =
        {
            @"SOFTWARE\Microsoft\Jet\4.0\Engines\Excel",
            @"SOFTWARE\WOW6432Node\Microsoft\Jet\4.0\Engines\Excel",
        };

        public static bool ExistRegistryProblemsWithExcelAndColumnsOfTypeString()
        {
            foreach (string keyName in ExcelEngineKeys)
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(keyName))
                {
                    object value = key?.GetValue(TypeGuessRows);
                    if (value is int rows && rows != 0)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public static bool FixRegistryProblemsWithExcelAndColumnsOfTypeString(ref string resultMessage)
        {
            try
            {
                foreach (string keyName in ExcelEngineKeys)
                {
                    using (RegistryKey key = Registry.LocalMachine.OpenSubKey(keyName, true))
                    {
                        if (key?.GetValue(TypeGuessRows) != null)
                        {
                            key.SetValue(TypeGuessRows, 0, RegistryValueKind.DWord);
                        }
                    }
                }
                resultMessage = string.Empty;
                return true;
            }
            catch (Exception e)
            {
                resultMessage = e.Message;
                return false;
            }
        }
    }
}
