/*
 * User control that lists every affix of the engine in a hosted WPF grid and narrows the list by
 * affix text and by type. Init binds the type list, prepares the grid and loads the view; while
 * that view is null, filtering does nothing. Search (run by the lookup button or by Enter in the
 * text box) and Refresh both rebuild the view's filter from the current inputs. The grid's refresh
 * button clears the inputs before doing the same. The splitter in the grid shows or hides the
 * filter group.
 */
namespace KnowledgeManager.PL.Stemming.Affixes
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using KnowledgeManager.PL.Base;
    using Engine = Cake.Engine;
    using Cake.Utilities;
    using System.Text.RegularExpressions;
    using Cake.Engine;
    using Cake.DomainReuser.BLL;
    using System.Windows.Threading;
    using KnowledgeManager.PL.Extensions;
    using System.Windows;

    public class Affixes : KnowledgeManagerBaseUserControl
    {
        #region Fields

        /// <summary>
        /// My affixes view.
        /// </summary>
        private System.ComponentModel.ICollectionView myAffixesView;
                
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ComboBox affixTypeComboBox;
        private System.Windows.Forms.Button lookUpButton;

        private System.Windows.Forms.GroupBox affixFiltersGroupBox;
        private System.Windows.Forms.Label typeLabel;
        private System.Windows.Forms.TextBox affixTextBox;
        private System.Windows.Forms.Label affixLabel;

        private System.Windows.Forms.Integration.ElementHost ElementHost;
        /// <summary>
        /// WPF affix grid hosted in ElementHost; filters are installed through its Dispatcher.
        /// </summary>
        private AffixesDatagrid ElementHostDataGrid;

        #endregion

        #region Constructors

        public Affixes()
        {
            this.InitializeComponent();

            // The filter group, the main control and the grid's original anchor are handed to the
            // base class, whose ExpandOrCollapseFilter the splitter event below triggers.
            this.CanHideFilter = true;
            this.FilterControl = this.affixFiltersGroupBox;
            base.MainControl = this.ElementHost;
            this.originalExpandibleAnchor = this.ElementHost.Anchor;

            this.ElementHostDataGrid.AnimatedSplitter.ExpandOrCollapseFilters +=
                new System.EventHandler(this.AnimatedSplitter_ExpandOrCollapseFilters);
            this.ElementHostDataGrid.Refresh.Click += new System.Windows.RoutedEventHandler(this.Refresh_Click);
        }

        #endregion

        /// <summary>
        /// Inits the class.
        /// </summary>
        /// <param name="dataStore">Data store.</param>
        public bool Init(DataStore dataStore)
        {
            bool success = base.Init(dataStore);

            if(success)
            {
                // The type list is bound only when the base Init succeeds. Its value member is ID,
                // which SelectedType reads back.
                this.affixTypeComboBox.DataSource = dataStore.Affixes.GetAffixesTypesForComboBox();

                this.ElementHostDataGrid.InitForAffixes(dataStore);

                this.LoadDatagrid();
            }

            return success;
        }

        #region Properties

        /// <summary>
        /// Maps the combo box value to an affix type code: "1" becomes "S" and "2" becomes "P".
        /// Null, DBNull or "0" give null, meaning any type, and any other value is returned
        /// unchanged as a string.
        /// </summary>
        private string SelectedType
        {
            get
            {
                string selectedType = null;

                if (this.affixTypeComboBox.SelectedValue != null && this.affixTypeComboBox.SelectedValue != DBNull.Value)
                {
                    if (this.affixTypeComboBox.SelectedValue.ToString() != "0")
                    {
                        selectedType = this.affixTypeComboBox.SelectedValue.ToString();
                    }
                }

                if (selectedType == "1")
                {
                    selectedType = "S";
                }
                else if (selectedType == "2")
                {
                    selectedType = "P";
                }

                return selectedType;
            }
        }

        #endregion

        #region Datagrid

        private void LoadDatagrid()
        {
            // Show cursor for user
            this.Cursor = Cursors.WaitCursor;

            try
            {
                // Called before ObservableCollection is read; the grid then shows it sorted
                // ascending by the affix column. A failure is logged, and myAffixesView keeps its
                // previous value.
                this.dataStore.Engine.Affixes.CheckCollectionIsObservable();

                this.myAffixesView = this.ElementHostDataGrid.AffixesDatagridWPF.LoadDatasInDatagrid(
                    this.dataStore.Engine.Affixes.ObservableCollection,
                    this.ElementHostDataGrid.AffixColumn.SortMemberPath,
                    ListSortDirection.Ascending);
            }
            catch (Exception error)
            {
                LogV15.GetInstance().WriteException(error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        #endregion

        private void affixTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter in the text box runs the same search as the lookup button.
            if (e.KeyChar == '\r')
            {
                this.Search();
            }
        }

        private void searchButton_Click(object sender, EventArgs e)
        {
            this.Search();
        }

        private void Search()
        {
            this.Cursor = Cursors.WaitCursor;

            try
            {
                this.ApplyFiltersInView();
            }
            catch (Exception error)
            {
                LogV15.GetInstance().WriteException(error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private int ApplyFiltersInView()
        {
            int count = 0;
            if (this.myAffixesView != null)
            {
                bool success = false;
                // myTextRegExp is passed by reference into Matches for every item, so a single
                // variable is shared by all evaluations of this filter until it is rebuilt.
                System.Text.RegularExpressions.Regex myTextRegExp = null;
                // Type and text are read on the calling thread before dispatch, so the filter
                // keeps these values until the next call rebuilds it.
                string type = this.SelectedType;
                string affixesText = this.affixTextBox.Text;

                this.ElementHostDataGrid.AffixesDatagridWPF.Dispatcher.Invoke(DispatcherPriority.Background, new System.Action(
                    delegate
                    {
                        this.myAffixesView.Filter =
                            delegate(object obj)
                            {
                                Cake.Engine.Affix currentAffix = obj as Cake.Engine.Affix;

                                if (currentAffix != null)
                                {
                                    success = Cake.Engine.StringExtensions.Matches(affixesText,
                                        currentAffix.Item, ref myTextRegExp, true,
                                        (this.engine != null && this.engine.WorkingLanguage != null && this.engine.WorkingLanguage.Identifier == 33),
                                        true);

                                    // An empty type accepts every affix. Otherwise the type must
                                    // match ignoring case, so "s" matches "S".
                                    success = success && ((!string.IsNullOrEmpty(type) && string.Compare(currentAffix.Type,
                                        type, true) == 0) || string.IsNullOrEmpty(type));

                                    if (success)
                                    {
                                        // count is a captured local, and the callers in this
                                        // control ignore the returned value.
                                        count++;
                                        return true;
                                    }
                                }

                                return false;
                            }; // Filter
                    }));
            }
            return count;
        }

        private void Refresh_Click(object sender, RoutedEventArgs e)
        {
            // Clearing the selection makes SelectedType null, so the rebuilt filter drops the type
            // condition and matches against empty text.
            this.affixTypeComboBox.SelectedIndex = -1;
            this.affixTextBox.Text = string.Empty;

            this.ApplyFiltersInView();
        }

        /// <summary>
        /// Reapplies the current text and type without clearing them, unlike the grid's refresh
        /// button.
        /// </summary>
        public override void Refresh()
        {
            this.ApplyFiltersInView();
        }

        private void AnimatedSplitter_ExpandOrCollapseFilters(object sender, EventArgs e)
        {
            this.ExpandOrCollapseFilter();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Initializes the components.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Affixes));
            this.affixFiltersGroupBox = new System.Windows.Forms.GroupBox();
            this.lookUpButton = new System.Windows.Forms.Button();
            this.affixTypeComboBox = new System.Windows.Forms.ComboBox();
            this.typeLabel = new System.Windows.Forms.Label();
            this.affixLabel = new System.Windows.Forms.Label();
            this.affixTextBox = new System.Windows.Forms.TextBox();
            this.ElementHost = new System.Windows.Forms.Integration.ElementHost();
            this.ElementHostDataGrid = new AffixesDatagrid();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.affixFiltersGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // errorProvider1
            // 
            resources.ApplyResources(this.errorProvider1, "errorProvider1");
            // 
            // affixFiltersGroupBox
            // 
            resources.ApplyResources(this.affixFiltersGroupBox, "affixFiltersGroupBox");
            this.affixFiltersGroupBox.Controls.Add(this.lookUpButton);
            this.affixFiltersGroupBox.Controls.Add(this.affixTypeComboBox);
            this.affixFiltersGroupBox.Controls.Add(this.typeLabel);
            this.affixFiltersGroupBox.Controls.Add(this.affixLabel);
            this.affixFiltersGroupBox.Controls.Add(this.affixTextBox);
            this.affixFiltersGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.errorProvider1.SetIconAlignment(this.affixFiltersGroupBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("affixFiltersGroupBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.affixFiltersGroupBox, ((int)(resources.GetObject("affixFiltersGroupBox.IconPadding"))));
            this.affixFiltersGroupBox.Name = "affixFiltersGroupBox";
            this.affixFiltersGroupBox.TabStop = false;
            // 
            // lookUpButton
            // 
            resources.ApplyResources(this.lookUpButton, "lookUpButton");
            this.errorProvider1.SetIconAlignment(this.lookUpButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lookUpButton.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lookUpButton, ((int)(resources.GetObject("lookUpButton.IconPadding"))));
            this.lookUpButton.Image = global::KnowledgeManager.PL.Properties.Resources.search;
            this.lookUpButton.Name = "lookUpButton";
            this.lookUpButton.UseVisualStyleBackColor = true;
            this.lookUpButton.Click += new System.EventHandler(this.searchButton_Click);
            // 
            // affixTypeComboBox
            // 
            resources.ApplyResources(this.affixTypeComboBox, "affixTypeComboBox");
            this.affixTypeComboBox.DisplayMember = "Name";
            this.affixTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.affixTypeComboBox.FormattingEnabled = true;
            this.errorProvider1.SetIconAlignment(this.affixTypeComboBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("affixTypeComboBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.affixTypeComboBox, ((int)(resources.GetObject("affixTypeComboBox.IconPadding"))));
            this.affixTypeComboBox.Name = "affixTypeComboBox";
            this.affixTypeComboBox.ValueMember = "ID";
            // 
            // typeLabel
            // 
            resources.ApplyResources(this.typeLabel, "typeLabel");
            this.typeLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.errorProvider1.SetIconAlignment(this.typeLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("typeLabel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.typeLabel, ((int)(resources.GetObject("typeLabel.IconPadding"))));
            this.typeLabel.Name = "typeLabel";
            // 
            // affixLabel
            // 
            resources.ApplyResources(this.affixLabel, "affixLabel");
            this.affixLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.errorProvider1.SetIconAlignment(this.affixLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("affixLabel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.affixLabel, ((int)(resources.GetObject("affixLabel.IconPadding"))));
            this.affixLabel.Name = "affixLabel";
            // 
            // affixTextBox
            // 
            resources.ApplyResources(this.affixTextBox, "affixTextBox");
            this.affixTextBox.BackColor = System.Drawing.Color.White;
            this.errorProvider1.SetIconAlignment(this.affixTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("affixTextBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.affixTextBox, ((int)(resources.GetObject("affixTextBox.IconPadding"))));
            this.affixTextBox.Name = "affixTextBox";
            this.affixTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.affixTextBox_KeyPress);
            // 
            // ElementHost
            // 
            resources.ApplyResources(this.ElementHost, "ElementHost");
            this.errorProvider1.SetIconAlignment(this.ElementHost, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ElementHost.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.ElementHost, ((int)(resources.GetObject("ElementHost.IconPadding"))));
            this.ElementHost.Name = "ElementHost";
            this.ElementHost.Child = this.ElementHostDataGrid;
            // 
            // Affixes
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ElementHost);
            this.Controls.Add(this.affixFiltersGroupBox);
            this.errorProvider1.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.MinimumSize = new System.Drawing.Size(433, 250);
            this.Name = "Affixes";
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.affixFiltersGroupBox.ResumeLayout(false);
            this.affixFiltersGroupBox.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
