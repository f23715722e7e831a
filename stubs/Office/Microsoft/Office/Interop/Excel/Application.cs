// Stand-in for Microsoft.Office.Interop.Excel.Application (Office, not served): Excel itself with
// one open workbook, its active sheet, the selection and the right-click menu of cells ("Cell").
using System;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        public event AppEvents_SheetBeforeRightClickEventHandler SheetBeforeRightClick;

        public event AppEvents_WorkbookOpenEventHandler WorkbookOpen;

        public string UserName { get; set; } = Environment.UserName;

        public CommandBars CommandBars { get; } = new CommandBars(new CommandBar("Cell", "Cut", "Copy", "Paste", "Insert...", "Delete...", "Format Cells..."));

        public Workbook ActiveWorkbook { get; private set; }

        public dynamic ActiveSheet
        {
            get { return ActiveWorkbook?.Sheets[0]; }
        }

        public dynamic Selection { get; internal set; }

        /// <summary>
        /// Opens a workbook (saved: with its folder; new: with an empty path), makes it the active
        /// one with its first cell selected, and tells the add-ins.
        /// </summary>
        internal Workbook Open(string path, string name)
        {
            ActiveWorkbook = new Workbook(this, path, name);
            Selection = ActiveWorkbook.Sheets[0].Cells[1, 1];
            WorkbookOpen?.Invoke(ActiveWorkbook);
            return ActiveWorkbook;
        }

        /// <summary>
        /// The user right-clicks the selection: the add-ins may change the "Cell" menu first.
        /// </summary>
        internal bool RightClick()
        {
            bool cancel = false;
            SheetBeforeRightClick?.Invoke(ActiveSheet, (Range)Selection, ref cancel);
            return cancel;
        }
    }
}
