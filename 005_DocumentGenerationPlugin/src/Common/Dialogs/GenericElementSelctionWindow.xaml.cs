using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Document.Generation.Common.Dialogs
{
    /// <summary>
    /// Lets the user pick several of the given elements; SelectedElements keeps the list's order.
    /// </summary>
    public partial class GenericElementSelctionWindow : Window
    {
        public GenericElementSelctionWindow()
        {
            InitializeComponent();
        }

        public List<string> SelectedElements { get; private set; }

        public void Init(List<string> elements)
        {
            elementList.ItemsSource = elements;
        }

        private void Ok_Click(object sender, RoutedEventArgs e)
        {
            SelectedElements = elementList.Items.Cast<string>().Where(item => elementList.SelectedItems.Contains(item)).ToList();
            DialogResult = true;
        }
    }
}
