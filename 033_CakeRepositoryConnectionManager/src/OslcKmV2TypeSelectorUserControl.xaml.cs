/*
 * Code-behind for the version-two type selector control; its only logic is the constructor, which
 * loads the paired XAML markup through InitializeComponent.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Privara.Windows.MVVM.Commands;

namespace Cake.RepositoryConnectionManager
{
    /// <summary>
    /// Interaction logic for OslcKmV2TypeSelectorUserControl.xaml
    /// </summary>
    public partial class OslcKmV2TypeSelectorUserControl : OslcKmTypeSelectorUserControl
    {
        #region Object Creation

        public OslcKmV2TypeSelectorUserControl()
        {
            InitializeComponent();
        }
        #endregion Object Creation
    }
}
