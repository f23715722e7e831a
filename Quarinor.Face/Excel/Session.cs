using System;

namespace Quarinor.Face.Excel
{
    /// <summary>
    /// Excel's session: the workbooks are read through Excel, which must be installed.
    /// </summary>
    public static class Session
    {
        public static bool IsExcelInstalled()
        {
            return Type.GetTypeFromProgID("Excel.Application") != null;
        }
    }
}
