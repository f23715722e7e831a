/*
 * Shows rows that failed a script repair as a read-only, column-aligned text table in a rich text
 * box, and can write a full row list to a temporary text file and open it. Init must run before
 * the window is shown. It builds the table from rowsWithError and stores the complete rows list
 * and the comma-separated header for the Log button, which passes them to Fill_Log_File and then
 * to Open_Log_File. Both the table and the log size each column from its longest field, starting
 * at 10 characters and capped at 60 in the dialog and 25 in the log. Fields past the header's
 * column count are left out of both.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Shapes;
using System.IO;
using System.Diagnostics;
using Cake.Utilities;

namespace Garravik.RmsConnectionManager
{
    public partial class ScriptRepairErrorsDialog : Window
    {
        /// <summary>
        /// Replaced in Init by the full rows list. The Log button writes these rows, not only the
        /// error rows shown in the table.
        /// </summary>
        List<List<string>> myRows = new List<List<string>>();
        /// <summary>
        /// The header is kept for the Log button. It is null until Init runs, and Fill_Log_File
        /// splits it, so Init must come before the Log button is used.
        /// </summary>
        string columnsTitleInfo = null;

        public ScriptRepairErrorsDialog()
        {
            // Loads the XAML and creates myRichTextBox, which Init relies on.
            InitializeComponent();
        }

        /// <summary>
        /// The title becomes the window caption. columnsTitleInfo is a comma-separated header whose
        /// part count fixes how many columns appear. Only rowsWithError is displayed; rows is
        /// stored for the log.
        /// </summary>
        public bool Init(   string columnsTitleInfo,
                            List<List<string>> rows,
                            List<List<string>> rowsWithError,
                            string title)
        {

                              Title = title;
                              myRichTextBox.IsReadOnly = true;

                              // Two tab characters used as the gap after each header cell and
                              // after each short field.
                              string tabula = $"{"\t"}{"\t"}";

                              bool addSeparator = false;
                              // Split on commas with no trimming, so "A, B" yields a second column
                              // titled " B". A null header throws here.
                              string[] csvColumnsTitleInfo = columnsTitleInfo.Split(',');

                              int amountOfColumns = csvColumnsTitleInfo.Length;
                              // Every width starts at 10, so short columns still line up with one
                              // another.
                              int[] columnSize = Enumerable.Repeat(10, amountOfColumns).ToArray();
                              StringBuilder stringBuilder = new StringBuilder();
                              Bold boldHeaderContent = new Bold();
                              Run contentPerColumn = new Run();
                              Paragraph tableRows = new Paragraph();

                              // Widths come from rowsWithError only. For example, if the longest
                              // field in a column has 35 characters, the width becomes 35; at 80
                              // characters it is capped at 60. Header text is not measured, so a
                              // longer title just pushes its own tabs out.
                              foreach (var row in rowsWithError)
                              {
                                  foreach (var field in row)
                                  {
                                      if ((row.IndexOf(field) < amountOfColumns) && (columnSize[row.IndexOf(field)] < field.Length))
                                      {
                                          if (field.Length > 60)
                                          {
                                              columnSize[row.IndexOf(field)] = 60;
                                          }
                                          else
                                          {
                                              columnSize[row.IndexOf(field)] = field.Length;
                                          }
                                      }
                                  }
                              }

                     // Create head of table
                              for (int columnNumber = 0; columnNumber < csvColumnsTitleInfo.Length; columnNumber++)
                              {
                                  // PadRight never truncates, so each cell is at least its column
                                  // width, followed by two tabs.
                                  stringBuilder.AppendFormat("{0}{1}",
                                      csvColumnsTitleInfo[columnNumber].PadRight(columnSize[columnNumber]), tabula);
                              }
                              boldHeaderContent.Inlines.Add(stringBuilder.ToString());
                              tableRows.Inlines.Add(boldHeaderContent);
                              // Ends the bold header line. Each data row below ends with its own
                              // newline.
                              tableRows.Inlines.Add("\r\n");

                              foreach (var row in rowsWithError)
                              {
                                  stringBuilder.Clear();
                                  // Each row becomes its own Run inside the same paragraph.
                                  contentPerColumn = new Run();
                                  foreach (var field in row)
                                  {
                                      string rowTabula;
                                      // Fields shorter than 20 characters get two tabs after them,
                                      // and longer ones get one.
                                      if (field.Length < 20)
                                      {
                                          rowTabula = tabula;
                                      }
                                      else
                                      {
                                          rowTabula = "\t";
                                      }
                                      if (row.IndexOf(field) < amountOfColumns)
                                      {
                                          if (!string.IsNullOrWhiteSpace(field))
                                          {
                                              if (field.Length > 60)
                                              {
                                                  // Shows "[. . .]" followed by the last 58
                                                  // characters. For example, a 100-character field
                                                  // takes Substring(42), characters 42 to 99.
                                                  stringBuilder.AppendFormat("{0}{1}{2}",
                                                      "[. . .]", field.Substring(field.Length - 60 + 2).PadRight(columnSize[row.IndexOf(field)]), rowTabula);
                                              }
                                              else
                                              {
                                                  stringBuilder.AppendFormat("{0}{1}",
                                                      field.PadRight(columnSize[row.IndexOf(field)]), rowTabula);
                                              }
                                          }
                                          else
                                          {
                                              // An empty or whitespace field is shown as "- - -",
                                              // padded to the column width.
                                              stringBuilder.AppendFormat("{0}{1}",
                                                  "- - -".PadRight(columnSize[row.IndexOf(field)]), rowTabula);
                                          }
                                      }
                                  }
                                  stringBuilder.AppendLine();
                                  contentPerColumn.Text = stringBuilder.ToString();
                                  tableRows.Inlines.Add(contentPerColumn);
                              }

                              // The whole table goes into one paragraph. Calling Init again adds a
                              // second table below the first.
                              myRichTextBox.Document.Blocks.Add(tableRows);
                              // Keeps a reference to the caller's list rather than a copy.
                              myRows = rows;
                              this.columnsTitleInfo = columnsTitleInfo;
                              return addSeparator;
        }

        public void ShowDialog(Window owner)
        {
                              // Sets the owner before showing, so the modal dialog belongs to the
                              // given window. The result of ShowDialog is discarded.
                              Owner = owner;
                              ShowDialog();
        }

        private void Ok_Button_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult on a modally shown window closes it and makes ShowDialog return
            // true.
            this.DialogResult = true;
        }

        private void Log_Button_Click(object sender, RoutedEventArgs e)
        {
                              // Writes the stored rows to a new file, then asks the system to open
                              // it.
                              string logPath = Fill_Log_File(columnsTitleInfo, myRows);
                              Open_Log_File(logPath);
        }

        public static string Fill_Log_File(string columnsTitleInfo, List<List<string>> rows)
        {
                            // A fresh GUID name in the temp folder, so each call creates a new
                            // file. Nothing here deletes these files.
                            string tempPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString() + ".txt");
                            // Append mode creates the file, since the GUID name cannot already
                            // exist.
                            FileStream log = new FileStream(tempPath, FileMode.Append, FileAccess.Write);

                            string[] csvColumnsTitleInfo = columnsTitleInfo.Split(',');

                            int amountOfColumns = csvColumnsTitleInfo.Length;
                            int[] columnSize = Enumerable.Repeat(10, amountOfColumns).ToArray();

                            foreach (var row in rows)
                            {
                                foreach (var field in row)
                                {
                                    if ((row.IndexOf(field) < amountOfColumns) && (columnSize[row.IndexOf(field)] < field.Length))
                                    {
                                        // Same sizing rule as the dialog but capped at 25. Only
                                        // the header uses these widths; data fields below are
                                        // written unpadded.
                                        if (field.Length > 25)
                                        {
                                            columnSize[row.IndexOf(field)] = 25;
                                        }
                                        else
                                        {
                                            columnSize[row.IndexOf(field)] = field.Length;
                                        }
                                    }
                                }
                            }

                            StreamWriter FileStream = new StreamWriter(log);

                            // The file is newly created and empty, so this seek leaves the
                            // position at 0.
                            FileStream.BaseStream.Seek(0, SeekOrigin.End);

                            // Create head of table
                            StringBuilder logRow = new StringBuilder();
                            for (int columnNumber = 0; columnNumber < csvColumnsTitleInfo.Length; columnNumber++)
                            {
                                logRow.AppendFormat("{0}{1}", csvColumnsTitleInfo[columnNumber].PadRight(columnSize[columnNumber]), "\t");
                            }
                            // Header line: each title is padded to its width and followed by one
                            // tab.
                            FileStream.WriteLine(logRow.ToString());

                            foreach (var row in rows)
                            {
                                logRow.Clear();
                                foreach (var field in row)
                                {
                                    if (row.IndexOf(field) < amountOfColumns)
                                    {
                                        // Each field is written in full with one tab after it, and
                                        // a blank field is written as "- - -".
                                        if (!String.IsNullOrWhiteSpace(field))
                                        {
                                            logRow.AppendFormat("{0}{1}",
                                                field, "\t");
                                        }
                                        else
                                        {
                                            logRow.AppendFormat("{0}{1}",
                                                "- - -", "\t");
                                        }
                                    }
                                }
                                FileStream.WriteLine(logRow.ToString());
                            }

                            // Flush then Close pushes buffered text to disk and closes the
                            // underlying file stream before the path is handed out.
                            FileStream.Flush();
                            FileStream.Close();

                            return tempPath;
        }

        public static void Open_Log_File(string logPath)
        {
            try
            {
                // Any exception from Process.Start shows a warning box captioned with the exe
                // title. The exception itself is neither logged nor rethrown.
                Process.Start(logPath);
            }
            catch (Exception ex)
            {
                MessageBox.Show(My.Resources.Resources.CANNOT_OPEN_FILE,
                                                                          WindowExtension.GetCurrentExeTitle(),
                                                                         MessageBoxButton.OK,
                                                                         MessageBoxImage.Warning);
            }
        }
    }
}
