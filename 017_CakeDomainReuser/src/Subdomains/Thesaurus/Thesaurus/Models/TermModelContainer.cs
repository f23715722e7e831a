using System;
using System.Windows;
using System.Windows.Controls;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using KnowledgeManager.PL.Thesaurus;

namespace Cake.DomainReuser.Subdomains.Thesaurus.Thesaurus.Models
{
    /// <summary>
    /// The detail ribbon's models tab: the artifact the selected term
    /// keeps as its model, with add, edit and delete buttons the editor answers (add without a model, edit and
    /// delete with one; none in read-only mode).
    /// </summary>
    public partial class TermModelContainer : UserControl, IThesaurusTermControl, IDisposable
    {
        public readonly Button ButtonAdd = new Button { Content = "Add", Width = 70, Margin = new Thickness(0, 0, 4, 0) };
        public readonly Button ButtonEdit = new Button { Content = "Edit", Width = 70, Margin = new Thickness(0, 0, 4, 0) };
        public readonly Button ButtonDelete = new Button { Content = "Delete", Width = 70 };
        private readonly TextBlock modelTextBlock = new TextBlock { Margin = new Thickness(4) };

        private DataStore dataStore;
        private bool isXQA;
        private bool readOnly;

        public TermModelContainer()
        {
            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, Margin = new Thickness(4) };
            buttons.Children.Add(ButtonAdd);
            buttons.Children.Add(ButtonEdit);
            buttons.Children.Add(ButtonDelete);
            StackPanel panel = new StackPanel();
            panel.Children.Add(modelTextBlock);
            panel.Children.Add(buttons);
            Content = panel;
        }

        public bool Init(DataStore dataStore, KE selectedKE, bool isXQA, bool readOnly)
        {
            this.dataStore = dataStore;
            this.isXQA = isXQA;
            this.readOnly = readOnly;
            ChangeTerm(selectedKE);
            return true;
        }

        public void ChangeTerm(KE theKE)
        {
            Artifact model = theKE?.ArtifactAsReference;
            modelTextBlock.Text = model != null && !isXQA ? model.Name : string.Empty;
            ButtonAdd.IsEnabled = !readOnly && theKE != null && model == null;
            ButtonEdit.IsEnabled = !readOnly && model != null;
            ButtonDelete.IsEnabled = !readOnly && model != null;
        }

        public void ClearContents()
        {
            ChangeTerm(null);
        }

        public void CheckModificationsInSelectedTerm()
        {
        }

        public void Dispose()
        {
        }
    }
}
