using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Security;
using System.Text;

namespace Cake.Utilities
{
    public static partial class ExcelExportUtilities
    {
        private const string SpreadsheetNamespace = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";

        /// <summary>
        /// Writes the metadata changes as the preview shows them (changesFromUI: one row per change, a column per
        /// property of the change, the property names as header) to an Excel book (.xlsx) at targetFile. The changes'
        /// sources (relationships added, removed and modified, terms modified, the engine, the languages) are what the
        /// preview rows were made from and are not read again. False when the book cannot be written.
        /// </summary>
        public static bool ExportRalsarenChangesToExcel(IEnumerable addedRshps, IDictionary modifiedTerms, IEnumerable removedRshps,
            IEnumerable catalogRshpsModified, IEnumerable instancesRshpsModified, object sourceEngine, object changes, IEnumerable changesFromUI,
            string targetFile, IEnumerable languages)
        {
            List<object> rows = changesFromUI == null ? new List<object>() : changesFromUI.Cast<object>().ToList();
            List<PropertyDescriptor> columns = rows.Count > 0
                ? TypeDescriptor.GetProperties(rows[0]).Cast<PropertyDescriptor>().Where(p => p.PropertyType == typeof(string) || p.PropertyType == typeof(bool)).ToList()
                : new List<PropertyDescriptor>();

            StringBuilder sheet = new StringBuilder("<worksheet xmlns=\"" + SpreadsheetNamespace + "\"><sheetData>");
            AppendSheetRow(sheet, columns.Select(c => c.Name));
            foreach (object row in rows)
            {
                AppendSheetRow(sheet, columns.Select(c => Convert.ToString(c.GetValue(row))));
            }
            sheet.Append("</sheetData></worksheet>");
            try
            {
                using (Package package = Package.Open(targetFile, FileMode.Create))
                {
                    Uri workbookUri = new Uri("/xl/workbook.xml", UriKind.Relative);
                    PackagePart workbook = package.CreatePart(workbookUri, "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml");
                    PackagePart sheetPart = package.CreatePart(new Uri("/xl/worksheets/sheet1.xml", UriKind.Relative), "application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml");
                    package.CreateRelationship(workbookUri, TargetMode.Internal, "http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument");
                    PackageRelationship sheetRelationship = workbook.CreateRelationship(new Uri("worksheets/sheet1.xml", UriKind.Relative), TargetMode.Internal,
                        "http://schemas.openxmlformats.org/officeDocument/2006/relationships/worksheet");
                    WritePart(workbook, "<workbook xmlns=\"" + SpreadsheetNamespace + "\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"><sheets><sheet name=\"Changes\" sheetId=\"1\" r:id=\""
                        + sheetRelationship.Id + "\"/></sheets></workbook>");
                    WritePart(sheetPart, sheet.ToString());
                }
                return true;
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }

        private static void AppendSheetRow(StringBuilder sheet, IEnumerable<string> cells)
        {
            sheet.Append("<row>");
            foreach (string cell in cells)
            {
                sheet.Append("<c t=\"inlineStr\"><is><t>").Append(SecurityElement.Escape(cell ?? string.Empty)).Append("</t></is></c>");
            }
            sheet.Append("</row>");
        }

        private static void WritePart(PackagePart part, string xml)
        {
            using (StreamWriter writer = new StreamWriter(part.GetStream(FileMode.Create, FileAccess.Write), new UTF8Encoding(false)))
            {
                writer.Write(xml);
            }
        }
    }
}
