using System.Windows;
using System.Windows.Controls;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.InverseIndexer.PL.TermTransformations.Add_Edit_TermTransformation.Add_Edit_UserControl;
using Cake.Engine;
using Core.Enums;

namespace Cake.DomainReuser.InverseIndexer.PL.TermTransformations.Add_Edit_TermTransformation.Add_Edit_Window
{
    /// <summary>
    /// A term transformation added or edited in a window of its own: 017's term transformation editor, with Save
    /// (the editor's save, then the window closes) and Close.
    /// </summary>
    public class AddEditTermTransformationWindow : Window
    {
        private readonly AddEditTermTransformationUserControl addEditTermTransformationUserControl;

        public AddEditTermTransformationWindow()
        {
            Width = 1000;
            Height = 700;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            addEditTermTransformationUserControl = new AddEditTermTransformationUserControl();
            Button saveButton = new Button { Name = "saveButton", Content = "Save", MinWidth = 80, Margin = new Thickness(4) };
            Button closeButton = new Button { Name = "closeButton", Content = "Close", MinWidth = 80, Margin = new Thickness(4), IsCancel = true };
            saveButton.Click += (sender, e) =>
            {
                addEditTermTransformationUserControl.Save();
                DialogResult = true;
            };
            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            buttons.Children.Add(saveButton);
            buttons.Children.Add(closeButton);
            DockPanel panel = new DockPanel();
            DockPanel.SetDock(buttons, Dock.Bottom);
            panel.Children.Add(buttons);
            panel.Children.Add(addEditTermTransformationUserControl);
            Content = panel;
        }

        public bool Init(DataStore dataStore, ref Artifact termTransformation, string title, RQSApp app, bool disposeSourceEngineLicence)
        {
            Title = title;
            return addEditTermTransformationUserControl.Init(dataStore, ref termTransformation, app, disposeSourceEngineLicence);
        }
    }
}
