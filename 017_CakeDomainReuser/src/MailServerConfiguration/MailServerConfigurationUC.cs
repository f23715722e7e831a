using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Xml.Serialization;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.BLL.ImolaServiceXMLConfiguration;

namespace Cake.DomainReuser.MailServerConfiguration
{
    /// <summary>
    /// The mail server the IMOLA reports are sent through (the main window's repository tab): recipients, sender,
    /// SMTP server and port, user, password and domain, edited on the configuration read at start and saved back to
    /// its file next to the executable.
    /// </summary>
    public class MailServerConfigurationUC : UserControl
    {
        private readonly StackPanel fieldsPanel;
        private ImolaServiceConfigurator serviceConfigurator;

        public MailServerConfigurationUC()
        {
            fieldsPanel = new StackPanel { Name = "fieldsPanel", Margin = new Thickness(8) };
            Content = new ScrollViewer { Content = fieldsPanel };
        }

        public void Init(ImolaServiceConfigurator serviceConfigurator, DataStore dataStore)
        {
            this.serviceConfigurator = serviceConfigurator ?? new ImolaServiceConfigurator();
            fieldsPanel.Children.Clear();
            AddField("Mails to send", "MailsToSend");
            AddField("Sender", "MailSender");
            AddField("SMTP server", "MailSmtpUrl");
            AddField("Port", "MailPort");
            AddField("User", "MailUser");
            AddField("Password", "MailPassword");
            AddField("Domain", "MailDomain");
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
