/*
 * Second wizard step that maps six special fields (code, title, description, author, creation
 * date, modification date) to worksheet columns of a workbook tester. Init must run before the
 * window is shown. It stores the tester, applies banner images and icon, fills the ViewModel with
 * the available columns, and seeds each field from the tester's stored mapping or from a guess
 * among candidate names. It then wires the commands. OK and Test copy the six choices back into
 * the tester and run its compulsory-column test. Back, Cancel and a plain window close each set
 * DialogResult differently, so the caller can tell them apart.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
namespace Garravik.RmsConnectionManager
{
	public partial class ExcelWizardStep2Window : Window
	{
		/// <summary>
		/// Set here by the constructor and replaced by Init with a different pair of resources.
		/// </summary>
		private System.Drawing.Bitmap _backgroundImage;
		private System.Drawing.Bitmap _bannerImage;
		/// <summary>
		/// Kept unconverted so the test result window can be shown with the same banner and icon as
		/// this window.
		/// </summary>
		private System.Drawing.Image originalBannerImage;
		private System.Drawing.Image originalBannerLogo;
		private System.Drawing.Icon originalIcon;
		/// <summary>
		/// Supplies the column list and any stored mappings, and receives the chosen mappings in
		/// SetConfiguration_Step2. OK and Test dereference it without a check, so Init must have
		/// received a non-null tester before those commands run.
		/// </summary>
		private Quarinor.Face.Excel.WorkBookConfigurationTester myTester;
		/// <summary>
		/// Set only by GoBack. Back and a confirmed Cancel both leave DialogResult false, so the
		/// caller reads this flag to tell them apart.
		/// </summary>
		private bool _IsCancelledToGoBack;

		private const string CodeDefaultColumnName = "Code";
		private const string IdDefaultColumnName = "ID";
		private const string TitleDefaultColumnName = "Title";
		private const string ShortTextDefaultColumnName = "Short text";
		private const string ShortDescriptionDefaultColumnName = "Short description";
		private const string DescriptionDefaultColumnName = "Description";
		private const string StatementDefaultColumnName = "Statement";
		private const string AuthorDefaultColumnName = "Author";
		private const string OwnerDefaultColumnName = "Owner";
		private const string CreationDateDefaultColumnName = "CreationDate";
		private const string Creation_DateDefaultColumnName = "Creation_Date";
		private const string LastModificationDateDefaultColumnName = "LastModificationDate";
		private const string Last_UpdateDefaultColumnName = "Last_Update";
		private const string ModificationDateDefaultColumnName = "ModificationDate";

		/// <summary>
		/// Each array is in priority order: the first candidate present in the worksheet wins. With
		/// columns "ID" and "Code" both present, "Code" is chosen. Matching ignores case, but the
		/// stored value is the candidate's spelling, so a worksheet column "code" yields "Code".
		/// </summary>
		private static string[] CandidateCodeColumnNames = new string[] { CodeDefaultColumnName, IdDefaultColumnName };
		private static string[] CandidateTitleColumnNames = new string[] { TitleDefaultColumnName, ShortTextDefaultColumnName, ShortDescriptionDefaultColumnName };
		private static string[] CandidateDescriptionColumnNames = new string[] { DescriptionDefaultColumnName, StatementDefaultColumnName };
		private static string[] CandidateAuthorColumnNames = new string[] { AuthorDefaultColumnName, OwnerDefaultColumnName };
		private static string[] CandidateCreationDateColumnNames = new string[] { CreationDateDefaultColumnName, Creation_DateDefaultColumnName };
		private static string[] CandidateModificationDateColumnNames = new string[] { LastModificationDateDefaultColumnName, ModificationDateDefaultColumnName, Last_UpdateDefaultColumnName };

		/// <summary>
		/// Loads default branding before InitializeComponent. Init still has to be called to set
		/// the tester and the ViewModel state.
		/// </summary>
		public ExcelWizardStep2Window()
		{
			this._backgroundImage = My.Resources.Resources.quarinor_background;
			this._bannerImage = My.Resources.Resources.iconQUARINOR;

			this.InitializeComponent();
		}

		public ImageSource BannerImage
		{
			get
			{
				return quarinorBanner.corporativeBanner.BannerImage;
			}
			set
			{
				quarinorBanner.corporativeBanner.BannerImage = value;
			}
		}

		public ImageSource BannerBackgroundImage
		{
			get
			{
				return quarinorBanner.corporativeBanner.BannerBackGroundImage;
			}
			set
			{
				quarinorBanner.corporativeBanner.BannerBackGroundImage = value;
			}
		}

		public bool IsCancelledToGoBack
		{
			get
			{
				return _IsCancelledToGoBack;
			}
			set
			{
				_IsCancelledToGoBack = value;
			}
		}

		/// <summary>
		/// bannerLogo and bannerImage are cast to Bitmap, so they must be Bitmap instances.
		/// MakeTransparent alters the passed bitmaps themselves. Unlike icon, neither image is
		/// null-checked.
		/// </summary>
		internal void Init(Quarinor.Face.Excel.WorkBookConfigurationTester tester, System.Drawing.Image bannerImage, System.Drawing.Image bannerLogo, System.Drawing.Icon icon)
		{
			this.myTester = tester;
			this.quarinorBanner.Init();

			this.originalBannerImage = bannerImage;
			this.originalBannerLogo = bannerLogo;
			this.originalIcon = icon;

			this._backgroundImage = My.Resources.Resources.rat_background;
			this._bannerImage = My.Resources.Resources.rat_logo;

			var _with1 = (System.Drawing.Bitmap)bannerLogo;
			_with1.MakeTransparent();
			this.BannerImage = Cake.Utilities.Utilities.IconConverters.BitmapToImageSource(_with1);

			var _with2 = (System.Drawing.Bitmap)bannerImage;
			_with2.MakeTransparent();
			this.BannerBackgroundImage = Cake.Utilities.Utilities.IconConverters.BitmapToImageSource(_with2);

			if (icon is object)
			{
				this.Icon = Cake.Utilities.Utilities.IconConverters.ToImageSource(icon);
			}

			// set default values
			ViewModel.Code = My.Resources.Resources.SELECT_COLUMN;
			// The placeholder is assigned first, so a field with no stored mapping and no guessed
			// match keeps SELECT_COLUMN.
			ViewModel.Title = My.Resources.Resources.SELECT_COLUMN;
			ViewModel.Description = My.Resources.Resources.SELECT_COLUMN;
			ViewModel.Author = My.Resources.Resources.SELECT_COLUMN;
			ViewModel.CreationDate = My.Resources.Resources.SELECT_COLUMN;
			ViewModel.ModificationDate = My.Resources.Resources.SELECT_COLUMN;

			// set existing configuration
			if (this.myTester is object)
			{
				// A null or empty column list leaves ColumnsView as an empty list rather than
				// null, so later ToList calls and the guesser get a usable collection.
				var cols = this.myTester.AvailableColumns_NoWorksheetName;
				if (cols is object && cols?.Count > 0)
				{
					// The identity Select plus ToList gives the ViewModel its own list instead of
					// the tester's collection instance.
					ViewModel.ColumnsView = cols.Select((column) => column).ToList();
				}
				else
				{
					ViewModel.ColumnsView = new List<string>();
				}

				// Built once and passed to each guess with the lowercase flag true, so the guesser
				// does not rebuild the set for every field.
				var columnsInLowerCase = GetColumnNamesInLowerCase(ViewModel.ColumnsView);

				var _with3 = this.myTester;
				// A stored mapping always wins over guessing; an empty or whitespace-only value
				// counts as unset.
				if (!string.IsNullOrWhiteSpace(_with3.CodeColumn))
				{
					ViewModel.Code = _with3.CodeColumn;
				}
				else
				{
					// A property cannot be passed by ref, so it goes through a local. A failed
					// guess leaves the local, and so the field, at the placeholder.
					string argselectedColumnName = ViewModel.Code;
					GuessColumnNameAmongAllAvailableColumns(columnsInLowerCase, true, CandidateCodeColumnNames, ref argselectedColumnName);
					ViewModel.Code = argselectedColumnName;
				}

				if (!string.IsNullOrWhiteSpace(_with3.TitleColumn))
				{
					ViewModel.Title = _with3.TitleColumn;
				}
				else
				{
					string argselectedColumnName1 = ViewModel.Title;
					GuessColumnNameAmongAllAvailableColumns(columnsInLowerCase, true, CandidateTitleColumnNames, ref argselectedColumnName1);
					ViewModel.Title = argselectedColumnName1;
				}

				if (!string.IsNullOrWhiteSpace(_with3.DescriptionColumn))
				{
					ViewModel.Description = _with3.DescriptionColumn;
				}
				else
				{
					string argselectedColumnName2 = ViewModel.Description;
					GuessColumnNameAmongAllAvailableColumns(columnsInLowerCase, true, CandidateDescriptionColumnNames, ref argselectedColumnName2);
					ViewModel.Description = argselectedColumnName2;
				}

				if (!string.IsNullOrWhiteSpace(_with3.AuthorColumn))
				{
					ViewModel.Author = _with3.AuthorColumn;
				}
				else
				{
					string argselectedColumnName3 = ViewModel.Author;
					GuessColumnNameAmongAllAvailableColumns(columnsInLowerCase, true, CandidateAuthorColumnNames, ref argselectedColumnName3);
					ViewModel.Author = argselectedColumnName3;
				}

				if (!string.IsNullOrWhiteSpace(_with3.CreationDateColumn))
				{
					ViewModel.CreationDate = _with3.CreationDateColumn;
				}
				else
				{
					string argselectedColumnName4 = ViewModel.CreationDate;
					GuessColumnNameAmongAllAvailableColumns(columnsInLowerCase, true, CandidateCreationDateColumnNames, ref argselectedColumnName4);
					ViewModel.CreationDate = argselectedColumnName4;
				}

				if (!string.IsNullOrWhiteSpace(_with3.ModificationColumn))
				{
					ViewModel.ModificationDate = _with3.ModificationColumn;
				}
				else
				{
					string argselectedColumnName5 = ViewModel.ModificationDate;
					GuessColumnNameAmongAllAvailableColumns(columnsInLowerCase, true, CandidateModificationDateColumnNames, ref argselectedColumnName5);
					ViewModel.ModificationDate = argselectedColumnName5;
				}
			}
			else
			{
				ViewModel.ColumnsView = new List<string>();
			}

			// configure delegates
			ViewModel.SelectCodeColumnCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((o) =>
			{
				string argcolumnNameProperty = ViewModel.Code;
				SelectColumn(ref argcolumnNameProperty, false);
				ViewModel.Code = argcolumnNameProperty;
			});
			ViewModel.SelectTitleColumnCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((o) =>
			{
				string argcolumnNameProperty1 = ViewModel.Title;
				SelectColumn(ref argcolumnNameProperty1, false);
				ViewModel.Title = argcolumnNameProperty1;
			});
			ViewModel.SelectDescriptionColumnCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((o) =>
			{
				string argcolumnNameProperty2 = ViewModel.Description;
				SelectColumn(ref argcolumnNameProperty2, false);
				ViewModel.Description = argcolumnNameProperty2;
			});
			ViewModel.SelectAuthorColumnCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((o) =>
			{
				string argcolumnNameProperty3 = ViewModel.Author;
				SelectColumn(ref argcolumnNameProperty3, false);
				ViewModel.Author = argcolumnNameProperty3;
			});
			ViewModel.SelectCreationDateColumnCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((o) =>
			{
				string argcolumnNameProperty4 = ViewModel.CreationDate;
				SelectColumn(ref argcolumnNameProperty4, false);
				ViewModel.CreationDate = argcolumnNameProperty4;
			});
			ViewModel.SelectModificationDateColumnCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((o) =>
			{
				string argcolumnNameProperty5 = ViewModel.ModificationDate;
				SelectColumn(ref argcolumnNameProperty5, false);
				ViewModel.ModificationDate = argcolumnNameProperty5;
			});
			ViewModel.DeleteCodeColumnCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((o) =>
			{
				string argcolumnNameProperty6 = ViewModel.Code;
				SelectColumn(ref argcolumnNameProperty6, true);
				ViewModel.Code = argcolumnNameProperty6;
			});
			ViewModel.DeleteTitleColumnCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((o) =>
			{
				string argcolumnNameProperty7 = ViewModel.Title;
				SelectColumn(ref argcolumnNameProperty7, true);
				ViewModel.Title = argcolumnNameProperty7;
			});
			ViewModel.DeleteDescriptionColumnCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((o) =>
			{
				string argcolumnNameProperty8 = ViewModel.Description;
				SelectColumn(ref argcolumnNameProperty8, true);
				ViewModel.Description = argcolumnNameProperty8;
			});
			ViewModel.DeleteAuthorColumnCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((o) =>
			{
				string argcolumnNameProperty9 = ViewModel.Author;
				SelectColumn(ref argcolumnNameProperty9, true);
				ViewModel.Author = argcolumnNameProperty9;
			});
			ViewModel.DeleteCreationDateColumnCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((o) =>
			{
				string argcolumnNameProperty10 = ViewModel.CreationDate;
				SelectColumn(ref argcolumnNameProperty10, true);
				ViewModel.CreationDate = argcolumnNameProperty10;
			});
			ViewModel.DeleteModificationDateColumnCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((o) =>
			{
				string argcolumnNameProperty11 = ViewModel.ModificationDate;
				SelectColumn(ref argcolumnNameProperty11, true);
				ViewModel.ModificationDate = argcolumnNameProperty11;
			});
			ViewModel.CancelCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((o) =>
			{
				Cancel();
			});
			ViewModel.OKCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((o) =>
			{
				AcceptSettings();
			});
			ViewModel.TestCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((o) =>
			{
				TestConfiguration();
			});
			ViewModel.BackCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((o) =>
			{
				GoBack();
			});
		}

		/// <summary>
		/// When deleting, the value becomes the SELECT_COLUMN placeholder. Otherwise a modal picker
		/// opens over a copy of ColumnsView, preselected with the current value. Only a true dialog
		/// result replaces the value, so closing the picker keeps the old one.
		/// </summary>
		private void SelectColumn(ref string columnNameProperty, bool isDelete)
		{
			if (!isDelete)
			{
				var dlg = new Cake.Utilities.GenericStringSelectorWindow();
				dlg.Owner = Window.GetWindow(this);
				dlg.Init(ViewModel.ColumnsView.ToList(), ExcelWizardCommonResources.ENTITY_COLUMN_SINGULAR, ExcelWizardCommonResources.ENTITY_COLUMN_PLURAL, columnNameProperty, false, null, null, false);
				if (dlg.ShowDialog() == true)
				{
					columnNameProperty = dlg.SelectedAttribute;
				}
			}
			else
			{
				columnNameProperty = My.Resources.Resources.SELECT_COLUMN;
			}
		}
		/// <summary>
		/// Returns true and sets selectedColumnName to the first candidate whose lowercase form is
		/// among the columns; otherwise returns false and leaves the ref value untouched. A null
		/// column list makes allColumnsAreSet null, which passes the first test but fails HasValue.
		/// An empty list yields false, and null or empty candidates fail the second test, so all
		/// three skip the search.
		/// </summary>
		private static bool GuessColumnNameAmongAllAvailableColumns(IEnumerable<string> allColumns, bool allColumnsNamesAreInLowerCase, string[] candidateColumnNames, ref string selectedColumnName)
		{
			bool res = false;

			bool? allColumnsAreSet = allColumns?.Count() > 0;
			if (allColumnsAreSet != false)
			{
				bool? candidateColumnsAreSet = candidateColumnNames?.Count() > 0;
				if (candidateColumnsAreSet == true && allColumnsAreSet.HasValue)
				{
					// With the flag true the names are copied into the set as given, so the caller
					// must already have lowercased them.
					var columns = allColumnsNamesAreInLowerCase ? new HashSet<string>(allColumns) : GetColumnNamesInLowerCase(allColumns);

					int i = 0;
					// i is not advanced once a match is found, so it still indexes the matched
					// candidate below.
					while (!res && i < candidateColumnNames.Count())
					{
						res = columns.Contains(candidateColumnNames[i].ToLowerInvariant());
						if (!res)
						{
							i += 1;
						}
					}

					if (res)
					{
						selectedColumnName = candidateColumnNames[i];
					}
				}
			}

			return res;
		}

		/// <summary>
		/// Uses invariant lowercasing, so names differing only by case collapse into one entry. A
		/// null or empty input gives an empty set.
		/// </summary>
		private static HashSet<string> GetColumnNamesInLowerCase(IEnumerable<string> allColumns)
		{
			var res = new HashSet<string>();

			if (allColumns?.Count() > 0)
			{
				foreach (var column in allColumns)
				{
					res.Add(column.ToLowerInvariant());
				}
			}

			return res;
		}

		/// <summary>
		/// Runs only when the ViewModel validates. The test is run without a success message. The
		/// window closes with DialogResult true only if the test passes; a failure shows the result
		/// window and keeps this one open. An exception from the test is not caught here, but the
		/// finally block still restores the cursor.
		/// </summary>
		private void AcceptSettings()
		{
			try
			{
				if (ViewModel.IsValid())
				{
					Cursor = Cursors.Wait;

					bool step2Ok = TestConfiguration(false);

					if (step2Ok)
					{
						// Restored before closing, since the window is then closed and the finally
						// block no longer affects it visibly.
						Cursor = null;
						DialogResult = true;
						Close();
					}
				}
			}
			finally
			{
				Cursor = null;
			}
		}

		/// <summary>
		/// DialogResult is set before Close, so Window_Closing sees a non-null value and skips the
		/// confirmation prompt.
		/// </summary>
		private void GoBack()
		{
			DialogResult = false;
			IsCancelledToGoBack = true;
			Close();
		}

		/// <summary>
		/// The return value is meant for CancelEventArgs.Cancel. Yes returns false, allowing the
		/// close, and sets DialogResult false. No returns true, keeping the window open. When
		/// called from CancelCommand, the return value is discarded.
		/// </summary>
		private bool Cancel()
		{
			bool res;
			if (MessageBox.Show(this, My.Resources.Resources.EQA_WORKBOOK_CONFIGURATION_QUESTION, Cake.Utilities.WindowExtension.GetCurrentExeTitle(), MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
			{
				res = false;
				DialogResult = false;
			}
			else
			{
				res = true;
			}
			return res;
		}

		/// <summary>
		/// Explicit test from the Test command. The result window is shown even on success. Any
		/// exception is logged and reported as a warning instead of propagating.
		/// </summary>
		private void TestConfiguration()
		{
			if (ViewModel.IsValid())
			{
				try
				{
					Cursor = Cursors.Wait;

					TestConfiguration(true);
				}
				catch (Exception ex)
				{
					Cake.Utilities.LogV15.GetInstance().WriteException(ex);

					Cursor = null;
					MessageBox.Show(this, My.Resources.Resources.ERROR_CANNOT_TEST_CONFIGURATION, Cake.Utilities.WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Warning);
				}
				finally
				{
					Cursor = null;
				}
			}
		}

		/// <summary>
		/// Writes the current choices into the tester first, so the test checks what is on screen.
		/// The condition reduces to showErrorOnSuccess or failure. With Passed true and the flag
		/// false, no window is shown; a failed test always shows one.
		/// </summary>
		private bool TestConfiguration(bool showErrorOnSuccess)
		{
			SetConfiguration_Step2();

			var result = myTester.TestConfigurationCompulsoryColumns();

			if (result.Passed && showErrorOnSuccess || !result.Passed)
			{
				ExcelWizardTestResultWindow.ShowErrorResults(result, this, originalBannerImage, originalBannerLogo, originalIcon);
			}

			return result.Passed;
		}

		/// <summary>
		/// Copies all six values as they stand, so unmapped fields reach the tester as the
		/// SELECT_COLUMN placeholder text.
		/// </summary>
		private void SetConfiguration_Step2()
		{

			var _with4 = this.myTester;
			_with4.CodeColumn = ViewModel.Code;
			_with4.TitleColumn = ViewModel.Title;
			_with4.DescriptionColumn = ViewModel.Description;
			_with4.AuthorColumn = ViewModel.Author;
			_with4.CreationDateColumn = ViewModel.CreationDate;
			_with4.ModificationColumn = ViewModel.ModificationDate;
		}

		/// <summary>
		/// A null DialogResult means the close did not come from OK, Back or a confirmed Cancel,
		/// such as the title-bar close button. The user is asked to confirm, and answering No
		/// cancels the close.
		/// </summary>
		private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (DialogResult == null)
			{
				e.Cancel = this.Cancel();
			}
		}
	}
}
