/*
 * A WPF dialog that hosts the library configuration control and exposes the edited values read
 * from that control's view model. The engine Init overload builds a DataStore and calls the
 * DataStore overload, which sets the window icon and initializes the control with the ownership
 * and quality-certificate flags. OK commits pending bindings, validates, saves and closes with
 * true; Cancel closes with false.
 */
using System;
using System.Windows;
using System.Windows.Media;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Engine.Enums;
using Cake.Indexer;

namespace Cake.DomainReuser.Libraries.v17
{
    /// <summary>
    /// Interaction logic for MyConfigurationAsLibraryWindow.xaml
    /// </summary>
    public partial class MyConfigurationAsLibraryWindow : Window
    {
        public MyConfigurationAsLibraryWindow()
        {
            InitializeComponent();
        }

        #region Init
        public bool Init(DataStore dataStore, bool ownOntology, bool isQualityCertificate, ImageSource windowIcon)
        {
            this.Icon = windowIcon;

            return this.LibraryConfigurationUserControl.Init(dataStore, ownOntology, isQualityCertificate);
        }

        public bool Init(CAKEEngine engine, Indexer.Indexer indexer, bool ownOntology, bool isQualityCertificate, ImageSource windowIcon)
        {
            // The DataStore gets null as its second argument and the current time, built the same
            // way as in the Windows Forms form.
            DataStore dataStore = new DataStore(engine, null, indexer, indexer.IndexerConfiguration, DateTime.Now);
            return this.Init(dataStore, ownOntology, isQualityCertificate, windowIcon);
        }

        /// <summary>
        /// These properties read the view model live, so after Cancel they still report the unsaved
        /// edits; DialogResult tells whether the values were saved.
        /// </summary>
        public string LibraryName
        {
            get
            {
                return this.LibraryConfigurationUserControl.ViewModel.Name;
            }
        }

        public string Description
        {
            get
            {
                return this.LibraryConfigurationUserControl.ViewModel.Description;
            }
        }

        public Cake.Engine.Enums.LibType LibType                
        {
            get
            {
                return this.LibraryConfigurationUserControl.ViewModel.SelectedLibraryType;
            }
        }

        public double Version
        {
            get
            {
                return this.LibraryConfigurationUserControl.ViewModel.Version;
            }
        }

        public bool SendByEmail
        {
            get
            {
                return this.LibraryConfigurationUserControl.ViewModel.SendByEmail;
            }
        }


        #endregion
                
        #region Control events

        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            // Committing the binding group first moves pending edits from the controls into the
            // view model, so IsValid sees the latest values; if validation fails, the window stays
            // open and nothing is saved.
            this.LibraryConfigurationUserControl.MainGrid.BindingGroup.CommitEdit();

            if (LibraryConfigurationUserControl.ViewModel.IsValid())
            {
                this.LibraryConfigurationUserControl.SetValuesAndSave();
                this.DialogResult = true;
            }
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }
        #endregion

    }
}
