using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Xml.Serialization;
using Cake.DomainReuser.BLL.ImolaServiceXMLConfiguration;

namespace Cake.DomainReuser.IMOLAEndPoint
{
    /// <summary>
    /// A panel of the main window's repository tab editing part of the IMOLA service configuration read at start:
    /// one labelled text box per configuration property, bound to it, and Save, which writes the configuration
    /// back to its file next to the executable.
    /// </summary>
    public abstract class ImolaServiceConfiguratorUserControl : UserControl
    {
        private readonly StackPanel fieldsPanel;
        private ImolaServiceConfigurator serviceConfigurator;

        protected ImolaServiceConfiguratorUserControl()
        {
            fieldsPanel = new StackPanel { Name = "fieldsPanel", Margin = new Thickness(8) };
            Content = new ScrollViewer { Content = fieldsPanel };
        }

        /// <summary>
        /// Shows the fields given (label, then configurator property, pairs in turn) of the configuration (a new
        /// one when null), then the Save button.
        /// </summary>
        protected void InitFields(ImolaServiceConfigurator serviceConfigurator, params string[] labelsAndProperties)
        {
            this.serviceConfigurator = serviceConfigurator ?? new ImolaServiceConfigurator();
            fieldsPanel.Children.Clear();
            for (int i = 0; i + 1 < labelsAndProperties.Length; i += 2)
            {
                AddField(labelsAndProperties[i], labelsAndProperties[i + 1]);
            }
            Button saveButton = new Button { Name = "saveButton", Content = "Save", HorizontalAlignment = HorizontalAlignment.Left, MinWidth = 80, Margin = new Thickness(0, 8, 0, 0) };
            saveButton.Click += (sender, e) => Save();
            fieldsPanel.Children.Add(saveButton);
        }

        private void AddField(string label, string property)
        {
            fieldsPanel.Children.Add(new TextBlock { Text = label, Margin = new Thickness(0, 6, 0, 2) });
            TextBox textBox = new TextBox { Name = property + "TextBox", DataContext = serviceConfigurator };
            textBox.SetBinding(TextBox.TextProperty, new Binding(property) { Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
            fieldsPanel.Children.Add(textBox);
        }

        private void Save()
        {
            try
            {
                string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ImolaServiceConfigurator.FileName);
                using (FileStream stream = File.Create(path))
                {
                    new XmlSerializer(typeof(ImolaServiceConfigurator)).Serialize(stream, serviceConfigurator);
                }
            }
            catch (Exception ex)
            {
                Cake.Utilities.LogV15.GetInstance().WriteException(ex);
                MessageBox.Show(ex.Message, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
    }
}
