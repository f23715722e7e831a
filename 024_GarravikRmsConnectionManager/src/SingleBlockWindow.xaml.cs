/*
 * A WPF dialog that lets the user assign columns from a supplied list to six fields of a block
 * configuration: code, title, description, author, creation date and modification date. The
 * constructor only builds the XAML, so Init must run before the window is shown. Init sets the
 * banner images and icon, seeds the view model from the given BlockConfiguration, and wires every
 * command. Select commands open a string selector over ColumnsView and write back the pick, and
 * delete commands reset a field to the SELECT_COLUMN placeholder. Double-clicking the banner
 * guesses fields from column names. OK closes with DialogResult true only when ViewModel.IsValid()
 * passes, while Cancel closes with false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Drawing;
using Cake.Utilities.Utilities;
using Cake.Utilities;
using Privara.Windows.MVVM.Commands;
using Quarinor.Face.Configs;

namespace Garravik.RmsConnectionManager
{
    /// <summary>
    /// Interaction logic for SingleBlockWindow.xaml
    /// </summary>
    public partial class SingleBlockWindow : Window
    {

        private System.Drawing.Bitmap _backgroundImage = My.Resources.Resources.quarinor_background;
        private System.Drawing.Bitmap _bannerImage = My.Resources.Resources.iconQUARINOR;

        private System.Drawing.Image originalBannerImage;
        private System.Drawing.Image originalBannerLogo;
        private System.Drawing.Icon originalIcon;

        /// <summary>
        /// Forwards to the banner control's own property, so the image is held there and not in
        /// this window; quarinorBanner exists only after InitializeComponent has run in the
        /// constructor.
        /// </summary>
        public System.Windows.Media.ImageSource BannerImage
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

        /// <summary>
        /// Same forwarding as BannerImage, for the banner's background image.
        /// </summary>
        public System.Windows.Media.ImageSource BannerBackgroundImage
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

        /// <summary>
        /// Only builds the XAML tree; the view model has no commands or field values until Init is
        /// called.
        /// </summary>
        public SingleBlockWindow()
        {
            // This call is required by the designer.
            InitializeComponent();
        }

        /// <summary>
        /// Preconditions: bannerImage and bannerLogo must be non-null System.Drawing.Bitmap
        /// instances, because the casts below throw otherwise; icon may be null. A null
        /// configuration or null column list is replaced with an empty default, so both are
        /// allowed.
        /// </summary>
        public void Init(System.Drawing.Image bannerImage, System.Drawing.Image bannerLogo,
                         System.Drawing.Icon icon,
                         BlockConfiguration editingBlockConfiguration, List<String> availableColumnsForThisBlock, Boolean isReqif)
        {
            // Runs the banner control's own setup before its images are assigned below.
            quarinorBanner.Init();

            originalBannerImage = bannerImage;
            originalBannerLogo = bannerLogo;
            originalIcon = icon;

            _bannerImage = My.Resources.Resources.rat_logo;
            _backgroundImage = My.Resources.Resources.rat_background;

            // The cast does not copy, so MakeTransparent changes the caller's bitmap object
            // itself, not a private copy.
            System.Drawing.Bitmap bmpLogo = (System.Drawing.Bitmap)bannerLogo;
            bmpLogo.MakeTransparent();
            BannerImage = IconConverters.BitmapToImageSource(bmpLogo);

            System.Drawing.Bitmap bmpBg = (System.Drawing.Bitmap)bannerImage;
            bmpBg.MakeTransparent();
            BannerBackgroundImage = IconConverters.BitmapToImageSource(bmpBg);

            // With a null icon the window keeps whatever icon its XAML gives it.
            if (icon != null)
            {
                this.Icon = IconConverters.ToImageSource(icon);
            }

            // With no configuration, BlockName comes from a new default instance and the column
            // fields keep their placeholders unless that instance reports HasBeenConfigured.
            if (editingBlockConfiguration == null)
            {
                editingBlockConfiguration = new BlockConfiguration();
            }

            ViewModel.BlockName = editingBlockConfiguration.BlockName;
            ViewModel.IsReqif = isReqif;

            if (availableColumnsForThisBlock == null)
            {
                availableColumnsForThisBlock = new List<string>();
            }
            ViewModel.ColumnsView = availableColumnsForThisBlock;

            // Every field starts at the SELECT_COLUMN placeholder text, which marks "no column
            // chosen"; the delete commands return a field to this same value.
            ViewModel.Code = My.Resources.Resources.SELECT_COLUMN;
            ViewModel.Title = My.Resources.Resources.SELECT_COLUMN;
            ViewModel.Description = My.Resources.Resources.SELECT_COLUMN;
            ViewModel.Author = My.Resources.Resources.SELECT_COLUMN;
            ViewModel.CreationDate = My.Resources.Resources.SELECT_COLUMN;
            ViewModel.ModificationDate = My.Resources.Resources.SELECT_COLUMN;

            // A stored column replaces the placeholder only when the block is configured and the
            // name is not blank. For example, a null TitleColumn gives null through ?.,
            // IsNullOrWhiteSpace is true, and Title stays the placeholder.
            if (editingBlockConfiguration.HasBeenConfigured)
            {
                if (!String.IsNullOrWhiteSpace(editingBlockConfiguration.CodeColumn?.Name))
                {
                    ViewModel.Code = editingBlockConfiguration.CodeColumn?.Name;
                } 
                if (!String.IsNullOrWhiteSpace(editingBlockConfiguration.TitleColumn?.Name))
                {
                    ViewModel.Title = editingBlockConfiguration.TitleColumn?.Name;
                } 
                if (!String.IsNullOrWhiteSpace(editingBlockConfiguration.DescriptionColumn?.Name))
                {
                    ViewModel.Description = editingBlockConfiguration.DescriptionColumn?.Name;
                } 
                if (!String.IsNullOrWhiteSpace(editingBlockConfiguration.AuthorColumn?.Name))
                {
                    ViewModel.Author = editingBlockConfiguration.AuthorColumn?.Name;
                }
                if (!String.IsNullOrWhiteSpace(editingBlockConfiguration.CreationDateColumn?.Name))
                {
                    ViewModel.CreationDate = editingBlockConfiguration.CreationDateColumn?.Name;
                } 
                if (!String.IsNullOrWhiteSpace(editingBlockConfiguration.ModificationDateColumn?.Name))
                {
                    ViewModel.ModificationDate = editingBlockConfiguration.ModificationDateColumn?.Name;
                }
            }

            // A property cannot be passed by ref, so each command copies the field into a local,
            // lets SelectColumn change it, and writes it back; the write happens even when the
            // dialog was cancelled, which just stores the old value again.
            ViewModel.SelectCodeColumnCommand = new DelegateCommand<object>((o) =>
            {
                string columnName = ViewModel.Code;
                SelectColumn(ref columnName, false);
                ViewModel.Code = columnName;
            });

            ViewModel.SelectTitleColumnCommand = new DelegateCommand<object>((o) =>
            {
                string columnName = ViewModel.Title;
                SelectColumn(ref columnName, false);
                ViewModel.Title = columnName;
            });

            ViewModel.SelectDescriptionColumnCommand = new DelegateCommand<object>((o) =>
            {
                string columnName = ViewModel.Description;
                SelectColumn(ref columnName, false);
                ViewModel.Description = columnName;
            });

            ViewModel.SelectAuthorColumnCommand = new DelegateCommand<object>((o) =>
            {
                string columnName = ViewModel.Author;
                SelectColumn(ref columnName, false);
                ViewModel.Author = columnName;
            });

            ViewModel.SelectCreationDateColumnCommand = new DelegateCommand<object>((o) =>
            {
                string columnName = ViewModel.CreationDate;
                SelectColumn(ref columnName, false);
                ViewModel.CreationDate = columnName;
            });

            ViewModel.SelectModificationDateColumnCommand = new DelegateCommand<object>((o) =>
            {
                string columnName = ViewModel.ModificationDate;
                SelectColumn(ref columnName, false);
                ViewModel.ModificationDate = columnName;
            });

            // Delete commands take the same path with isDelete true, so no dialog opens and the
            // field is reset to the placeholder.
            ViewModel.DeleteCodeColumnCommand = new DelegateCommand<object>((o) =>
            {
                string columnName = ViewModel.Code;
                SelectColumn(ref columnName, true);
                ViewModel.Code = columnName;
            });

            ViewModel.DeleteTitleColumnCommand = new DelegateCommand<object>((o) =>
            {
                string columnName = ViewModel.Title;
                SelectColumn(ref columnName, true);
                ViewModel.Title = columnName;
            });

            ViewModel.DeleteDescriptionColumnCommand = new DelegateCommand<object>((o) =>
            {
                string columnName = ViewModel.Description;
                SelectColumn(ref columnName, true);
                ViewModel.Description = columnName;
            });

            ViewModel.DeleteAuthorColumnCommand = new DelegateCommand<object>((o) =>
            {
                string columnName = ViewModel.Author;
                SelectColumn(ref columnName, true);
                ViewModel.Author = columnName;
            });

            ViewModel.DeleteCreationDateColumnCommand = new DelegateCommand<object>((o) =>
            {
                string columnName = ViewModel.CreationDate;
                SelectColumn(ref columnName, true);
                ViewModel.CreationDate = columnName;
            });

            ViewModel.DeleteModificationDateColumnCommand = new DelegateCommand<object>((o) =>
            {
                string columnName = ViewModel.ModificationDate;
                SelectColumn(ref columnName, true);
                ViewModel.ModificationDate = columnName;
            });

            ViewModel.CancelCommand = new DelegateCommand<object>((o) =>
            {
                Cancel();
            });

            ViewModel.OKCommand = new DelegateCommand<object>((o) =>
            {
                AcceptSettings(o);
            });
        }

        /// <summary>
        /// Changes columnNameProperty in place, either from the selector dialog or by resetting it
        /// to the placeholder; the caller's variable is left untouched when the dialog is
        /// dismissed.
        /// </summary>
        private void SelectColumn(ref string columnNameProperty, Boolean isDelete)
        {

            if (!isDelete)
            {

                Cake.Utilities.GenericStringSelectorWindow gssw = new Cake.Utilities.GenericStringSelectorWindow();
                // Owning the selector keeps it in front of this window while it is open.
                gssw.Owner = Window.GetWindow(this);
                // ToList gives the selector its own list built from ColumnsView, and the field's
                // current value is passed along with it.
                gssw.Init(ViewModel.ColumnsView.ToList(), ExcelWizardCommonResources.ENTITY_COLUMN_SINGULAR, ExcelWizardCommonResources.ENTITY_COLUMN_PLURAL, columnNameProperty, false);

                // ShowDialog returns bool?; a false or null result becomes false here, so the old
                // value is kept.
                if (gssw.ShowDialog().GetValueOrDefault())
                {
                    columnNameProperty = gssw.SelectedAttribute;
                }
            } else
            {
                columnNameProperty = My.Resources.Resources.SELECT_COLUMN;
            }
        }

        /// <summary>
        /// When validation fails nothing happens and the window stays open so the user can correct
        /// the mapping.
        /// </summary>
        private void AcceptSettings(object o)
        {
            if (ViewModel.IsValid())
            {
                // Setting DialogResult in WPF is allowed only on a window opened with ShowDialog,
                // so this dialog must be shown that way.
                this.DialogResult = true;
                this.Close();
            }
        }

        /// <summary>
        /// Always returns false; the CancelCommand lambda does not use the value.
        /// </summary>
        private Boolean Cancel()
        {
            Boolean answerError = false;

            this.DialogResult = false;
            this.Close();

            return answerError;
        }

        private void quarinorBanner_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            TryToAutoFulfill();
        }

        /// <summary>
        /// For each field, takes the first column in ColumnsView order that its predicate accepts
        /// and overwrites the field only when a match exists, so unmatched fields keep their
        /// current value, including earlier user choices. Example: columns ["ID", "Heading",
        /// "Text"] set Code to "ID", Title to "Heading" and Description to "Text", and leave Author
        /// and both dates unchanged. The same column can be assigned to more than one field.
        /// </summary>
        private void TryToAutoFulfill()
        {

            string fulfilled = ViewModel.ColumnsView.Where((candidate) => IsCandidateForCode(candidate)).Select((candidate) => candidate).FirstOrDefault();
            if (!string.IsNullOrWhiteSpace(fulfilled))
            {
                ViewModel.Code = fulfilled;
            }

            fulfilled = ViewModel.ColumnsView.Where((candidate) => IsCandidateForTitle(candidate)).Select((candidate) => candidate).FirstOrDefault();
            if (!string.IsNullOrWhiteSpace(fulfilled))
            {
                ViewModel.Title = fulfilled;
            }

            fulfilled = ViewModel.ColumnsView.Where((candidate) => IsCandidateForDescription(candidate)).Select((candidate) => candidate).FirstOrDefault();
            if (!string.IsNullOrWhiteSpace(fulfilled))
            {
                ViewModel.Description = fulfilled;
            }

            fulfilled = ViewModel.ColumnsView.Where((candidate) => IsCandidateForAuthor(candidate)).Select((candidate) => candidate).FirstOrDefault();
            if (!string.IsNullOrWhiteSpace(fulfilled))
            {
                ViewModel.Author = fulfilled;
            }

            fulfilled = ViewModel.ColumnsView.Where((candidate) => IsCandidateForCreationDate(candidate)).Select((candidate) => candidate).FirstOrDefault();
            if (!string.IsNullOrWhiteSpace(fulfilled))
            {
                ViewModel.CreationDate = fulfilled;
            }

            fulfilled = ViewModel.ColumnsView.Where((candidate) => IsCandidateForModificationDate(candidate)).Select((candidate) => candidate).FirstOrDefault();
            if (!string.IsNullOrWhiteSpace(fulfilled))
            {
                ViewModel.ModificationDate = fulfilled;
            }
        }

        /// <summary>
        /// Matches only whole names, ignoring case, so "ID" and "Identifier" qualify but "Item ID"
        /// does not; null or whitespace input is never a candidate.
        /// </summary>
        private bool IsCandidateForCode(string input)
        {
            bool verdict = false;

            if (!string.IsNullOrWhiteSpace(input))
            {
                verdict = string.Compare(input, "code", true) == 0
                    || string.Compare(input, "id", true) == 0
                    || string.Compare(input, "identifier", true) == 0;
            }

            return verdict;
        }

        /// <summary>
        /// Whole-name match, ignoring case, against three title-like words.
        /// </summary>
        private bool IsCandidateForTitle(string input)
        {
            bool verdict = false;

            if (!string.IsNullOrWhiteSpace(input))
            {
                verdict = string.Compare(input, "title", true) == 0
                    || string.Compare(input, "heading", true) == 0
                    || string.Compare(input, "label", true) == 0;
            }

            return verdict;
        }

        /// <summary>
        /// Whole-name match, ignoring case, against four description-like words, so "Text"
        /// qualifies but "Text 2" does not.
        /// </summary>
        private bool IsCandidateForDescription(string input)
        {
            bool verdict = false;

            if (!string.IsNullOrWhiteSpace(input))
            {
                verdict = string.Compare(input, "description", true) == 0
                    || string.Compare(input, "statement", true) == 0
                    || string.Compare(input, "requirement", true) == 0
                    || string.Compare(input, "text", true) == 0;
            }

            return verdict;
        }

        /// <summary>
        /// Whole-name match, ignoring case, against four author-like words.
        /// </summary>
        private bool IsCandidateForAuthor(string input)
        {
            bool verdict = false;

            if (!string.IsNullOrWhiteSpace(input))
            {
                verdict = string.Compare(input, "author", true) == 0
                    || string.Compare(input, "writer", true) == 0
                    || string.Compare(input, "origin", true) == 0
                    || string.Compare(input, "source", true) == 0;
            }

            return verdict;
        }

        /// <summary>
        /// Besides the four whole-name spellings, a substring test accepts any name containing
        /// "creation" in one of three exact casings. For example, "Date of creation" and
        /// "CREATION_TS" match, but "CreATION" matches neither test.
        /// </summary>
        private bool IsCandidateForCreationDate(string input)
        {
            bool verdict = false;

            if (!string.IsNullOrWhiteSpace(input))
            {
                verdict = string.Compare(input, "creationdate", true) == 0
                    || string.Compare(input, "creation_date", true) == 0
                    || string.Compare(input, "creation date", true) == 0
                    || string.Compare(input, "creation-date", true) == 0
                    || input.Contains("creation")
                    || input.Contains("Creation")
                    || input.Contains("CREATION");
            }

            return verdict;
        }

        /// <summary>
        /// Same rule as the creation-date check, with "modification" in place of "creation"; for
        /// example, "Last Modification" matches through the substring test.
        /// </summary>
        private bool IsCandidateForModificationDate(string input)
        {
            bool verdict = false;

            if (!string.IsNullOrWhiteSpace(input))
            {
                verdict = string.Compare(input, "modificationdate", true) == 0
                    || string.Compare(input, "modification_date", true) == 0
                    || string.Compare(input, "modification date", true) == 0
                    || string.Compare(input, "modification-date", true) == 0
                    || input.Contains("modification")
                    || input.Contains("Modification")
                    || input.Contains("MODIFICATION");
            }

            return verdict;
        }
    }
}
