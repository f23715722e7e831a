using System;

namespace Quarinor.Face.Reqtify
{
    /// <summary>
    /// Reqtify's session: its repositories are read through Excel, which must be installed.
    /// </summary>
    public static class Session
    {
        public static bool IsExcelInstalled()
        {
            return Type.GetTypeFromProgID("Excel.Application") != null;
        }
    }
}
