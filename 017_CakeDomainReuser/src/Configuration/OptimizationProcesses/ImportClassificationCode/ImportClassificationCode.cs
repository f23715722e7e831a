/*
 * Lets the user import classification codes from a text file into the thesaurus terms, or clear
 * them all. The import button opens a file dialog and passes the chosen path to ImportCode.
 * ImportCode reads lines of the form catId$leaf and adds each catId to every term whose normalized
 * name equals the leaf or is contained in it. The clear button blanks the code and history note on
 * every term. Both handlers log exceptions and report success or failure in a message box.
 * dataStore comes from the base class, so Init must succeed before either button is used.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;

using Cake.Engine;
using Cake.Utilities;
using Cake.DomainReuser.DocViewer;
using System.Linq;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Properties;


namespace Cake.DomainReuser.Configuration.OptimizationProcesses.ImportClassificationCode
{ 
	public partial class ImportClassificationCode : ViewInfo
	{
		public ImportClassificationCode()
		{
			InitializeComponent();
		}

	    /// <summary>
	    /// The base is initialized with the data store first; the title and path step runs only if
	    /// that succeeds, and the method returns false if either step fails.
	    /// </summary>
	    public bool Init(DataStore dataStore, String title, String relativePath, String rtfBaseFileName, bool relativePathAsBaseFileName)
		{
			bool isOk = base.Init(dataStore);
			if (isOk)
			{
				isOk = base.Init(title, relativePath, rtfBaseFileName, relativePathAsBaseFileName);
			}
        
			return isOk;
		}

	    private void importButton_Click(object sender, EventArgs e)
		{
			bool isOk = false;
			bool pressedCancel = false;

			string path = null;
			try
			{
				// Clearing FileName stops the dialog from preselecting the last file; with
				// DereferenceLinks off, a chosen shortcut is returned as its own path, not its
				// target.
				ImportCodeOpenFileDialog1.FileName = string.Empty;
				ImportCodeOpenFileDialog1.DereferenceLinks = false;

				DialogResult r = ImportCodeOpenFileDialog1.ShowDialog(this);
				if (r == DialogResult.OK)
				{
					path = ImportCodeOpenFileDialog1.FileName;
					isOk = ImportCode(path);
				}
				// No message is shown on Cancel. Any other non-OK result, or an exception from the
				// dialog, leaves isOk false, so the failure message is shown.
				pressedCancel = (r == DialogResult.Cancel);
			}
			catch (System.Exception ex)
			{
				isOk = false;
				LogV15.GetInstance().WriteException(ex);
			}
			if (!pressedCancel)
			{
				if (isOk)
				{
					MessageBox.Show(base.FindForm(), Resources.IMPORTING_CLASSIFICATION_CODES_FINISHED_OK, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				else
				{
					MessageBox.Show(base.FindForm(), Resources.IMPORTING_CLASSIFICATION_CODES_FINISHED_KO, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
		}

		private void clearButton_Click(object sender, EventArgs e)
		{
			bool isOk = false;
			try
			{
				isOk = DeleteAllClassificationCodes();
			}
			catch (System.Exception ex)
			{
				isOk = false;
				LogV15.GetInstance().WriteException(ex);
			}
			if (isOk)
			{
				MessageBox.Show(base.FindForm(), Resources.CLASSIFICATION_CODE_DELETIONS_FINISHED_OK, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			else
			{
				MessageBox.Show(base.FindForm(), Resources.CLASSIFICATION_CODE_DELETIONS_FINISHED_KO, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

	    /// <summary>
	    /// This only edits the Term objects in memory and saves nothing here. It returns false when
	    /// the repository gives a null or empty term set, so the user sees the failure message even
	    /// though there was nothing to clear.
	    /// </summary>
	    private bool DeleteAllClassificationCodes()
		{
			bool isOk = false;
			try
			{
				Cursor = Cursors.WaitCursor;

				CakeIntegerDictionary<Term> allTerms = dataStore.Vocabulary.ThesaurusRepository.AllTerms();
				if(allTerms != null && allTerms.Count > 0)
				{
					Term term = null;
					foreach (var keyValuePair in allTerms)
					{
						term = keyValuePair.Value;
						term.ClassificationCode = string.Empty;
						// The history note is cleared too, which removes the lines that ImportCode
						// added.
						term.HistoryNote = string.Empty;
					}
				    isOk = true;
				}
			}
			catch (Exception ex)
			{
				LogV15.GetInstance().WriteException(ex);
				isOk = false;
			}
			finally
			{
				Cursor = Cursors.Default;
			}

			return isOk;
		}

	    /// <summary>
	    /// A missing file returns false without opening anything. A null or empty term set still
	    /// returns true, and no lines are read.
	    /// </summary>
	    private bool ImportCode(string path)
		{
			bool isOk = false;

			if (File.Exists(path))
			{
				StreamReader re = null;
				try
				{
					Cursor = Cursors.WaitCursor;
					base.FindForm().Cursor = Cursors.WaitCursor;
					base.SetStatusNeeded_Internal(string.Format(Resources.IMPORTING_CLASSIFICATION_CODE_FORMAT, 0));
					re = new StreamReader(path);

					CakeIntegerDictionary<Term> allTerms = dataStore.Vocabulary.ThesaurusRepository.AllTerms();
					if (allTerms != null && allTerms.Count > 0)
					{
						// The term values are copied once into a list and scanned again for each
						// imported line.
						List<Term> terms = allTerms.Values.ToList();

						string line, catId, leaf;
						string[] items;
                        // A 1-based line counter, shown in the status text.
                        int index = 1;

						while (!re.EndOfStream)
						{
							base.SetStatusNeeded_Internal(string.Format(Resources.IMPORTING_CLASSIFICATION_CODE_FORMAT, index));
							line = re.ReadLine().Trim();
							if (line.Contains(CatIdImportSeparator))
							{
								// Empty entries are dropped, so "A12$$Water$x" gives catId "A12"
								// and leaf "water", and the "x" is ignored. "$water" leaves a
								// single item and the line is skipped.
								items = line.Split(CatIdImportSeparators, StringSplitOptions.RemoveEmptyEntries);
								if (items != null && items.Length > 1)
								{
									catId = items[0];
									leaf = items[1].ToLower();
									// Leaves shorter than two characters are skipped, and so are
									// term names shorter than two characters.
									if (leaf.Length >= 2)
									{
                                        HashSet<string> catIds;
										foreach (Term t in terms)
										{
                                            if (t.NormalizedName.Length >= 2)
                                            {
                                                // Exact
                                                if (String.Compare(leaf, t.NormalizedName, true) == 0)
                                                {
                                                    catIds = t.GetSortedCatIdsFromClassificationCode();
                                                    // A null catId set counts as empty, so the catId is
                                                    // added only when the term does not already carry
                                                    // it.
                                                    if (catIds == null || catIds != null && !catIds.Contains(catId))
                                                    {
                                                        // An exact match puts the catId first and adds its
                                                        // history line on top of any existing note.
                                                        t.InsertCatIdsToClassificationCodeAtStart(catId);
                                                        if (!String.IsNullOrWhiteSpace(t.HistoryNote))
                                                        {
                                                            t.HistoryNote = String.Format(Resources.MAIN_CLASSIFICATION_CODE_HISTORY_LINE_FORMAT, catId) + Environment.NewLine + t.HistoryNote;
                                                        }
                                                        else
                                                        {
                                                            t.HistoryNote = String.Format(Resources.MAIN_CLASSIFICATION_CODE_HISTORY_LINE_FORMAT, catId);
                                                        }
                                                    }
                                                }
                                                // Contained
                                                else if (leaf.Contains(t.NormalizedName.ToLower()))
                                                {
                                                    catIds = t.GetSortedCatIdsFromClassificationCode();
                                                    if (catIds == null || catIds != null && !catIds.Contains(catId))
                                                    {
                                                        t.AddCatIdsToClassificationCode(catId);
                                                    }
                                                }
                                            }
                                        }
									}
								}
							}
							// The counter goes up for every line, including lines that were
							// skipped.
							index++;
						}
					}
					isOk = true;
				}
				catch (System.Exception ex)
				{
					LogV15.GetInstance().WriteException(ex);
					isOk = false;
				}
				finally
				{
					// This runs even after an exception, so the control and form cursors, the file
					// handle and the status text are always put back.
					Cursor = Cursors.Default;
					base.FindForm().Cursor = Cursors.Default;
					Cursor = Cursors.Default;
					if(re != null)
					{
						re.Close();
						re = null;
					}

					base.SetStatusNeeded_Internal(Resources.Status_Ready);
				}
			}

			return isOk;
		}
    }
}
