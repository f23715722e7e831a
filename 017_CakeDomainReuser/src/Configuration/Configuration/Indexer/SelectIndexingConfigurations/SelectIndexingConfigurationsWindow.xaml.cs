/*
 * Runs a dialog for picking indexing or retrieval configurations from an engine. Every public Init
 * overload ends in the protected Init, which keeps a data store, and, when that store is accepted,
 * in Init_Internal, which copies the engine's configurations of one type into the view model, sets
 * the title, the selection mode and the commands, and binds the view model. OK, Enter and
 * double-click all lead to the OK handler, which needs a current row, collects the grid's selected
 * items and closes with a true result; Cancel closes with a false result. Details loads the full
 * configuration of the selected row and shows it in a modal form.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Engine.Enums;
using Cake.Utilities;
using Core.Enums;
using Privara.Windows;
using Privara.Windows.MVVM.Commands;
using WindowExtension = Cake.Utilities.WindowExtension;
using System.Windows.Media.Imaging;
using System.Windows.Media;
using System.Windows.Interop;
using System.Drawing;
using KnowledgeManager.PL;
using KnowledgeManager.PL.Base;
using Cake.DomainReuser.Configuration;
using Cake.DomainReuser.Configuration.Configuration.Indexer;

namespace Cake.DomainReuser.Configuration.Configuration.Indexer.SelectIndexingConfigurations
{
    /// <summary>
    /// Lógica de interacción para SelectIndexingConfigurationsWindow.xaml
    /// </summary>
    public partial class SelectIndexingConfigurationsWindow
    {
        #region Public properties

        /// <summary>
        /// Receives the view model's current row when OK succeeds.
        /// </summary>
        public AI SelectedInternalCode;
        /// <summary>
        /// Filled from the grid's selected items when OK succeeds; it is created on first use and
        /// never cleared, so entries from a preset set or an earlier OK stay in it.
        /// </summary>
        public HashSet<AI> SelectConfigurations;

        #endregion

        #region Private properties

        private DataStore dataStore;
        private Cake.Indexer.Indexer indexerLocal;
        /// <summary>
        /// The configuration type chosen at Init, used again when the list is refreshed.
        /// </summary>
        private ConfigurationType indexerConfigurationLocal;

        #endregion


        /// <summary>
        /// Function to set the icon in the same way that Extensions/WindowExtensions.SetIcon().
        /// The reason being that the previous method uses a modal form to act as parent when it's not available.
        /// The visual effect being that the window open on top of it, but it can't be focused, since it is disabled
        /// until the child window is closed.
        /// </summary>
        /// <param name="app"></param>
        public void SetIcon(RQSApp app)
        {
            // Converts the application's icon into a WPF image source and sets it as this window's
            // icon.
            this.Icon = Cake.Utilities.Utilities.IconConverters.ToImageSource(TermExtensions.GetIconFromApp(app));
        }

        #region Private methods

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parentIcon"></param>
        public SelectIndexingConfigurationsWindow(Icon parentIcon)
        {
            // A System.Drawing icon is turned into a WPF BitmapSource through a GDI bitmap handle;
            // with a null icon the window keeps its default.
            if (parentIcon != null)
            {
                Icon = Imaging.CreateBitmapSourceFromHBitmap(
                            parentIcon.ToBitmap().GetHbitmap(),
                            IntPtr.Zero,
                            System.Windows.Int32Rect.Empty,
                            BitmapSizeOptions.FromEmptyOptions());
            }

            InitializeComponent();
            // Brings up or focuses the grid's search box when the window is focused.
            this.SetFocusOnUIElement(() => SearchControlFocus(null));
        }


        /// <summary>
        /// Accepts the store only when it is not null; on null the field keeps its earlier value
        /// and false is returned.
        /// </summary>
        protected bool Init(DataStore dataStore)
        {
            bool result = false;

            if (dataStore != null)
            {
                this.dataStore = dataStore;
                result = true;
            }


            return result;
        }

        public bool Init(Cake.Indexer.Indexer indexer, ConfigurationType configurationType, bool multiSelection, bool showManagement_ContextualMenuOptions)
        {
            // Builds a store from the indexer's repository; single selection is set to the
            // opposite of multiSelection.
            bool result = (indexer != null);
            if (result)
            {
                indexerLocal = indexer;
                dataStore = new DataStore(indexer.Repository, null, indexer, null, DateTime.Now);

                result = Init(dataStore);
                if (result)
                {
                    Init_Internal(multiSelection, multiSelection == false, configurationType, null, showManagement_ContextualMenuOptions);
                }
            }


            return result;
        }

        /// <summary>
        /// Opens a single-selection Retrieval list with the management menu hidden, wrapping the
        /// given configuration, if any, in a one-item set.
        /// </summary>
        public bool Init(CAKEEngine engine, AI selectedConfiguration, bool isFromOverlappingOrMissingLinks = false)
        {
            HashSet<AI> list = null;

            if (selectedConfiguration != null)
            {
                list = new HashSet<AI>();

                list.Add(selectedConfiguration);
            }

            DataStore dataStore = new DataStore(engine, null, null, null, DateTime.Now);

            bool result = Init(dataStore);
            if (result)
            {
                Init_Internal(false, true, ConfigurationType.Retrieval, list, false, isFromOverlappingOrMissingLinks);
            }

            return result;
        }

        /// <summary>
        /// Same as the overload above but for any type and with no preselected configuration.
        /// </summary>
        public bool Init(CAKEEngine engine, ConfigurationType configurationType, bool isFromOverlappingOrMissingLinks = false)
        {
            DataStore dataStore = new DataStore(engine, null, null, null, DateTime.Now);

            bool result = Init(dataStore);
            if (result)
            {
                Init_Internal(false, true, configurationType, null, false, isFromOverlappingOrMissingLinks);
            }

            return result;
        }


        /// <summary>
        /// Defaults the type to Indexer.
        /// </summary>
        public bool Init(DataStore dataStore, bool multiSelection, HashSet<AI> selectedConfigurations)
        {
            return Init(dataStore, ConfigurationType.Indexer, multiSelection, selectedConfigurations);
        }

        /// <summary>
        /// Keeps the management context menu shown and single selection off.
        /// </summary>
        public bool Init(DataStore dataStore, ConfigurationType configType, bool multiSelection, HashSet<AI> selectedConfigurations)
        {
            bool result = Init(dataStore);
            if (result)
            {
                Init_Internal(multiSelection, false, configType, selectedConfigurations, true);
            }


            return result;
        }

        private void Init_Internal(bool multiSelection, bool singleSelection, Cake.Engine.Enums.ConfigurationType indexerConfiguration, HashSet<AI> selectedConfigurations, bool showManagement_ContextualMenuOptions, bool isFromOverlappingOrMissingLinks = false)
        {
            ViewModel.MultiSelection = multiSelection;
            ViewModel.ManagementMenuContextualOption = showManagement_ContextualMenuOptions;

            // Publishes the store's current indexer configuration code in a static shared by other
            // code; the static is left unchanged when the store has none.
            if (dataStore.IndexerConfiguration != null)
            {

                StringConstants.IndexerConfigurationActive = dataStore.IndexerConfiguration.InternalCode;
            }

            indexerConfigurationLocal = indexerConfiguration;

            // A filtered copy of the engine's values at this moment; configurations added later
            // appear only after a refresh.
            ObservableCollection<AI> collection = new ObservableCollection<AI>(dataStore.Engine.AIs.Values.Where(f => f.Type == indexerConfiguration));

            if (indexerConfigurationLocal == ConfigurationType.Indexer)
            {
                ViewModel.CustomTitle = IndexingConfigurationSelectorResources.TITLEINDEXINGCONFIG;
            }
            else
            {
                ViewModel.CustomTitle = IndexingConfigurationSelectorResources.TITLERETRIEVALCONFIG;
            }
            // Only multi-selection changes the grid's selection mode; otherwise the mode set in
            // the markup applies.
            if (ViewModel.MultiSelection)
            {
                MetricTemplatesDataGridView.SelectionMode = DevExpress.Xpf.Grid.MultiSelectMode.Row;
            }
            ViewModel.Collection = collection;

            ViewModel.MouseDoubleClickCommand = new DelegateCommand<object>((object param) => { this.OnMouseDoubleClickFunction(); });
            ViewModel.CancelCommand = new DelegateCommand<object>((object param) => { this.CancelButton_Click(); });
            ViewModel.OKCommand = new DelegateCommand<object>((object param) => { this.OkButton_Click(); });
            ViewModel.CopyToClipboardCommand = new DelegateCommand<object>((object param) => { this.CopyToClipboardFunction(); });
            ViewModel.RefreshCommand = new DelegateCommand<object>((object param) => { this.OnRefreshFunction(); });

            ViewModel.SearchClickCommand = new DelegateCommand<object>(SearchControlFocus);
            ViewModel.ShowDetailsCommand = new DelegateCommand<object>(ShowDetails);
            ViewModel.ExportExcelClickCommand = new DelegateCommand<object>((object param) => { MetricTemplatesDataGridView.ExportXLS(); });
            // The view model becomes the DataContext only after all its commands are set, so the
            // auto-property commands are in place when bindings first read them.
            this.DataContext = ViewModel;

        }

        #endregion


        #region EventHandlers

        /// <summary>
        /// Function asociated with the okButton click event.
        /// It stores the selected configurations and closes the dialog.
        /// </summary>
        private void OkButton_Click()
        {
            // Without a current row the dialog stays open and a warning is shown instead.
            if (ViewModel.SelectedRow != null)
            {
                // The grid's selected items are collected before the single current row is stored.
                SetSelectedProperty();

                SelectedInternalCode = ViewModel.SelectedRow;
                // DialogResult is set only once; the guard skips setting it again if it already
                // holds a value.
                if (!ThisWindow.DialogResult.HasValue)
                {
                    ThisWindow.DialogResult = true;
                }


            }
            else
            {
                // The warning is owned by the hosting window when one is found, otherwise it is
                // shown without an owner.
                Window parentWindow = Window.GetWindow(this);
                string message = IndexingConfigurationSelectorResources.NotItemSelected;
                string caption = WindowExtension.GetCurrentExeTitle();

                if (parentWindow != null)
                {
                    System.Windows.MessageBox.Show(parentWindow, message, caption, MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                else
                {
                    System.Windows.MessageBox.Show(message, caption, MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
        }

        /// <summary>
        /// Function associated with the cancel button click event.
        /// It closes the dialog without a selection.
        /// </summary>
        private void CancelButton_Click()
        {
            // Cancel leaves any result that was already set.
            if (!ThisWindow.DialogResult.HasValue)
            {
                ThisWindow.DialogResult = false;
            }
        }

        private void CopyToClipboardFunction()
        {
            MetricTemplatesDataGridView.CopySelectedItemsToClipboard();
        }
        #endregion

        #region Private methods

        /// <summary>
        /// A double-click goes through the same checks as OK.
        /// </summary>
        private void OnMouseDoubleClickFunction()
        {
            this.OkButton_Click();
        }

        private void OnRefreshFunction()
        {
            // Rebuilds the list from the engine with the type kept at Init; replacing the
            // collection raises the change notice that updates the grid.
            ObservableCollection<AI> collection = new ObservableCollection<AI>(dataStore.Engine.AIs.Values.Where(f => f.Type == indexerConfigurationLocal));

            ViewModel.Collection = collection;
        }

        /// <summary>
        /// Focuses the search box if it exists, otherwise opens the search panel.
        /// </summary>
        private void SearchControlFocus(object obj)
        {
            if (MetricTemplatesTableView.SearchControl != null)
            {
                MetricTemplatesTableView.SearchControl.Focus();
            }
            else
            {
                MetricTemplatesTableView.ShowSearchPanel(true);
            }
            
        }

        private void ShowDetails(object obj)
        {
            // Does nothing unless the grid's selected item is a configuration entry.
            if (MetricTemplatesDataGridView?.SelectedItem != null && MetricTemplatesDataGridView.SelectedItem is AI)
            {
            Cake.Indexer.IndexerConfiguration indexerConfiguration = null;
            RetrievalConfiguration retrievalConfiguration  = null;
            int outInternalCode = 0;
                // Retrieval entries are loaded by RetrievalConfiguration.Load, Indexer entries by
                // IndexerConfiguration.Load; any other type leaves both null and no form is
                // opened.
                if (((AI)MetricTemplatesDataGridView.SelectedItem).Type == Engine.Enums.ConfigurationType.Retrieval)
                {
                    retrievalConfiguration =  RetrievalConfiguration.Load(dataStore.Engine, ((AI)MetricTemplatesDataGridView.SelectedItem).InternalCode , ref outInternalCode);
                }
                 else if (((AI)MetricTemplatesDataGridView.SelectedItem).Type == Engine.Enums.ConfigurationType.Indexer)
                    {
                      indexerConfiguration = Cake.Indexer.IndexerConfiguration.Load(dataStore.Engine, ((AI)MetricTemplatesDataGridView.SelectedItem).InternalCode, out outInternalCode);
                    }


            // The form opens only when a load returned an object.
            if (retrievalConfiguration != null || indexerConfiguration !=null)
            {
                var indexerConfigurationForm = new IndexerConfigurationForm()
                {

                };
                indexerConfigurationForm.Init(dataStore, (AI)MetricTemplatesDataGridView.SelectedItem, 
                    indexerConfiguration,
                    retrievalConfiguration, 
                    false, false, true);

                var bitmapEncoder = new PngBitmapEncoder();
                System.Drawing.Icon icon = null;

                // The WPF icon is encoded to PNG, read back as a System.Drawing bitmap and turned
                // into an icon handle, because the form's Icon takes a System.Drawing.Icon.
                if (this.Icon != null)
                {
                    bitmapEncoder.Frames.Add(BitmapFrame.Create((BitmapSource)this.Icon));
                    using (var memoryStream = new MemoryStream())
                    {
                        bitmapEncoder.Save(memoryStream);
                        // The stream must be rewound to the start before the bitmap can be read
                        // from it.
                        memoryStream.Position = 0;


                        Bitmap bitmap = (Bitmap)Image.FromStream(memoryStream);
                        icon = System.Drawing.Icon.FromHandle(bitmap.GetHicon());
                    }
                    indexerConfigurationForm.Icon = icon;
                }

                // Opens modally, so this method returns only after the details form is closed.
                indexerConfigurationForm.ShowDialog();
            }
        }
        }

        /// <summary>
        /// As a preview handler, Enter triggers OK before child controls receive the key.
        /// </summary>
        private void OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                OkButton_Click();
            }

        }

        /// <summary>
        /// Adds every selected grid item to the set, creating the set first if needed; with no
        /// selected items the set is left as it was.
        /// </summary>
        void SetSelectedProperty()
        {
            if (SelectConfigurations == null)
            {
                SelectConfigurations = new HashSet<AI>();
            }

            if (MetricTemplatesDataGridView.SelectedItems != null && MetricTemplatesDataGridView.SelectedItems.Count > 0)
            {
                foreach (AI item in MetricTemplatesDataGridView.SelectedItems)
                {
                    SelectConfigurations.Add(item);
                }
            }
        }
        #endregion

    }
}
