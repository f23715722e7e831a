using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.Engine;

namespace Cake.DomainReuser.IndexingAndSearch.Indexing.TestNLP
{
    /// <summary>
    /// The retrieval tester the main window opens after an indexed model is shown:
    /// the text typed is looked for in the indexed artifact's content (its relationships, occurrences and
    /// metaproperties), and the elements that hold it are listed.
    /// </summary>
    public class RetrievalTesterForm : Form
    {
        private readonly TextBox queryTextBox = new TextBox { Dock = DockStyle.Top };
        private readonly ListBox resultsListBox = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
        private readonly Label countLabel = new Label { Dock = DockStyle.Bottom, AutoSize = false, Height = 20 };
        private List<RSHPKEComposite> elements = new List<RSHPKEComposite>();

        public RetrievalTesterForm()
        {
            Text = "Retrieval test";
            Width = 600;
            Height = 450;
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(resultsListBox);
            Controls.Add(queryTextBox);
            Controls.Add(countLabel);
            queryTextBox.TextChanged += (sender, e) => ShowMatches();
        }

        public void Init(DataStore dataStore, ObservableCollection<RSHPKEComposite> composites, Artifact artifact)
        {
            if (artifact != null)
            {
                Text = string.Format("Retrieval test - {0}", artifact.Name);
            }
            elements = new List<RSHPKEComposite>();
            if (composites != null)
            {
                foreach (RSHPKEComposite composite in composites)
                {
                    AddWithChildren(composite);
                }
            }
            ShowMatches();
        }

        private void AddWithChildren(RSHPKEComposite composite)
        {
            elements.Add(composite);
            if (composite.Children != null)
            {
                foreach (RSHPKEComposite child in composite.Children)
                {
                    AddWithChildren(child);
                }
            }
        }

        private void ShowMatches()
        {
            string query = queryTextBox.Text.Trim();
            List<string> matches = elements.Select(element => element.ToString())
                .Where(text => !string.IsNullOrEmpty(text) && (query.Length == 0 || text.IndexOf(query, StringComparison.CurrentCultureIgnoreCase) >= 0))
                .ToList();
            resultsListBox.BeginUpdate();
            resultsListBox.Items.Clear();
            resultsListBox.Items.AddRange(matches.Cast<object>().ToArray());
            resultsListBox.EndUpdate();
            countLabel.Text = string.Format("{0} / {1}", matches.Count, elements.Count);
        }
    }
}
