/*
 * Code-behind for a XAML user control that has no logic of its own; its constructor only loads the
 * markup through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace Cake.DomainReuser
{
    /// <summary>
    /// Lógica de interacción para NotAvailableFunctionalityOnKmLiteUserControl.xaml
    /// </summary>
    public partial class NotAvailableFunctionalityOnKmLiteUserControl : UserControl
    {
        public NotAvailableFunctionalityOnKmLiteUserControl()
        {
            InitializeComponent();
        }
    }
}
