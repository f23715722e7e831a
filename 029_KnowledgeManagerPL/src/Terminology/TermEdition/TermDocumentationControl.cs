using System.Windows;
using System.Windows.Controls;
using Cake.DomainReuser.BLL;
using Cake.Engine;

namespace KnowledgeManager.PL.Terminology.TermEdition
{
    /// <summary>
    /// The term editor's documentation: the thesaurus notes (scope, history, sources, classification code)
    /// and the term's key, alias and shape code in an ACC model.
    /// </summary>
    public partial class TermDocumentationControl : UserControl
    {
        private readonly TextBox scopeNoteTextBox = new TextBox { AcceptsReturn = true, TextWrapping = TextWrapping.Wrap, MinHeight = 60 };
        private readonly TextBox historyNoteTextBox = new TextBox { AcceptsReturn = true, TextWrapping = TextWrapping.Wrap, MinHeight = 40 };
        private readonly TextBox sourcesTextBox = new TextBox();
        private readonly TextBox classificationCodeTextBox = new TextBox();
        private readonly TextBox accKeyTextBox = new TextBox();
        private readonly TextBox accAliasTextBox = new TextBox();
        private readonly TextBox accShpCodeTextBox = new TextBox();

        public TermDocumentationControl()
        {
            StackPanel panel = new StackPanel { Margin = new Thickness(5) };
            AddField(panel, "Scope note", scopeNoteTextBox);
            AddField(panel, "History note", historyNoteTextBox);
            AddField(panel, "Sources", sourcesTextBox);
            AddField(panel, "Classification code", classificationCodeTextBox);
            AddField(panel, "ACC key", accKeyTextBox);
            AddField(panel, "ACC alias", accAliasTextBox);
            AddField(panel, "ACC shape code", accShpCodeTextBox);
            Content = new ScrollViewer { Content = panel, VerticalScrollBarVisibility = ScrollBarVisibility.Auto };
        }

        private static void AddField(Panel panel, string label, TextBox textBox)
        {
            panel.Children.Add(new TextBlock { Text = label, Margin = new Thickness(0, 4, 0, 1) });
            panel.Children.Add(textBox);
        }

        public string ScopeNote
        {
            get { return scopeNoteTextBox.Text; }
        }

        public string HistoryNote
        {
            get { return historyNoteTextBox.Text; }
        }

        public string Sources
        {
            get { return sourcesTextBox.Text; }
        }

        public string ClassificationCode
        {
            get { return classificationCodeTextBox.Text; }
        }

        public string AccKey
        {
            get { return accKeyTextBox.Text; }
        }

        public string AccAlias
        {
            get { return accAliasTextBox.Text; }
        }

        public string AccShpCode
        {
            get { return accShpCodeTextBox.Text; }
        }

        /// <summary>
        /// Shows the term's documentation; a new term starts with it empty.
        /// </summary>
        public bool Init(DataStore dataStore, Term term, bool isInsert, int withoutNewTerm)
        {
            scopeNoteTextBox.Text = term?.ScopeNote;
            historyNoteTextBox.Text = term?.HistoryNote;
            sourcesTextBox.Text = term?.Sources;
            classificationCodeTextBox.Text = term?.ClassificationCode;
            accKeyTextBox.Text = term?.Acc_Key;
            accAliasTextBox.Text = term?.Acc_Alias;
            accShpCodeTextBox.Text = term?.Acc_ShpCode;
            return true;
        }
    }
}
