/*
 * A WPF dialog that lets the user pick a library, handing the listing and the selection to its
 * embedded LibrariesUserControl. The caller runs Init, shows the dialog and reads SelectedLibrary
 * once it returns true.
 */
using System.Windows;
using System.Windows.Controls;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Engine.Enums;

namespace Cake.DomainReuser.Libraries
{
    /// <summary>
    /// Interaction logic for LibrarySelectorWindow.xaml
    /// </summary>
    public partial class LibrarySelectorWindow : Window
    {
        public LibrarySelectorWindow()
        {
            InitializeComponent();
        }
               
        /// <summary>
        /// Sets the owner, then passes the display flags on to the embedded control and returns
        /// that control's success result unchanged.
        /// </summary>
        public bool Init(DataStore dataStore, bool mustDisplayLibraries, bool mustDisplayQualityCertificates, bool mustDisplayExternalConnectors, System.Windows.Window owner)
        {
            Owner = owner;

            return LibrariesUserControl.Init(dataStore, mustDisplayLibraries, mustDisplayQualityCertificates, mustDisplayExternalConnectors, owner, null, false);
        }
        
        internal Library SelectedLibrary
        {
            get
            {
                return LibrariesUserControl.SelectedLibrary;
            }
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }
    }
}
