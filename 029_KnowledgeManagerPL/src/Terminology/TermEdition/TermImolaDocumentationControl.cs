using System.Windows;
using System.Windows.Controls;
using Cake.DomainReuser.BLL;
using Cake.Engine;

namespace KnowledgeManager.PL.Terminology.TermEdition
{
    /// <summary>
    /// One pane of the IMOLA term editor's documentation: the first pane holds the thesaurus notes (scope note,
    /// history note, sources, classification code), the second only the second scope note (B). As free text, a
    /// pane holds the term's first (or second) free text instead, as its scope note.
    /// </summary>
    public class TermImolaDocumentationControl : UserControl
    {
        private readonly TextBlock headerTextBlock = new TextBlock { FontWeight = FontWeights.Bold };
        private readonly TextBox scopeNoteTextBox = new TextBox { AcceptsReturn = true, TextWrapping = TextWrapping.Wrap, MinHeight = 60 };
        private readonly TextBox historyNoteTextBox = new TextBox { AcceptsReturn = true, TextWrapping = TextWrapping.Wrap, MinHeight = 40 };
        private readonly TextBox sourcesTextBox = new TextBox();
        private readonly TextBox classificationCodeTextBox = new TextBox();
        private readonly StackPanel notesPanel = new StackPanel();

        public TermImolaDocumentationControl()
        {
            StackPanel panel = new StackPanel { Margin = new Thickness(5) };
            panel.Children.Add(headerTextBlock);
            panel.Children.Add(scopeNoteTextBox);
            AddField(notesPanel, "History note", historyNoteTextBox);
            AddField(notesPanel, "Sources", sourcesTextBox);
            AddField(notesPanel, "Classification code", classificationCodeTextBox);
            panel.Children.Add(notesPanel);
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

        /// <summary>
        /// Shows the term's notes of this pane (empty for a new term), under the language's name when one is given.
        /// </summary>
        public bool Init(DataStore dataStore, Term term, bool isInsert, int withoutNewTerm, bool isFirst, Language language, bool readOnly, bool isFreeText = false)
        {
            string header = isFreeText ? (isFirst ? "Free text" : "Free text (B)") : (isFirst ? "Scope note" : "Scope note (B)");
            headerTextBlock.Text = language != null ? string.Format("{0} - {1}", header, language.WordLanguage) : header;
            if (isFreeText)
            {
                scopeNoteTextBox.Text = isFirst ? term?.Idiom1 : term?.Idiom2;
            }
            else
            {
                scopeNoteTextBox.Text = isFirst ? term?.ScopeNote : term?.ScopeNoteB;
            }
            notesPanel.Visibility = isFirst && !isFreeText ? Visibility.Visible : Visibility.Collapsed;
            historyNoteTextBox.Text = term?.HistoryNote;
            sourcesTextBox.Text = term?.Sources;
            classificationCodeTextBox.Text = term?.ClassificationCode;
            foreach (TextBox textBox in new[] { scopeNoteTextBox, historyNoteTextBox, sourcesTextBox, classificationCodeTextBox })
            {
                textBox.IsReadOnly = readOnly;
            }
            return true;
        }
    }
}
