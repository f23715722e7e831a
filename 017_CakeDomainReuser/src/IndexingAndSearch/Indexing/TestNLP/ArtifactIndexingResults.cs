// 017's indexing results panel (WinForms), which the index-a-file tester (IndexFile) holds below its file picker: Init
// with the tabs to show, CleanTabs before each run, and Init with the indexed artifact, the indexer's HTML result and
// the sentences' syntax analyses.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Indexer;
using KnowledgeManager.PL.Base;

namespace Cake.DomainReuser.IndexingAndSearch.Indexing.TestNLP
{
    /// <summary>
    /// The results of indexing one text, one tab each: the text, the sentences' syntax analysis (patterns found
    /// and their tokens), the artifact's relationships, occurrences and metaproperties (or all of them in one
    /// formalizations tab), statistics, the artifact's information and the indexing log.
    /// </summary>
    public class ArtifactIndexingResults : KnowledgeManagerBaseUserControl
    {
        private TabControl resultsTabControl;
        private TabPage textTabPage;
        private TabPage syntaxTabPage;
        private TabPage relationshipsTabPage;
        private TabPage occurrencesTabPage;
        private TabPage metapropertiesTabPage;
        private TabPage formalizationsTabPage;
        private TabPage statisticsTabPage;
        private TabPage artifactInfoTabPage;
        private TabPage indexLogTabPage;
        private TextBox textTextBox;
        private TreeView syntaxTreeView;
        private ListView relationshipsListView;
        private ListView occurrencesListView;
        private ListView metapropertiesListView;
        private ListView formalizationsListView;
        private ListView statisticsListView;
        private ListView artifactInfoListView;
        private TextBox indexLogTextBox;

        /// <summary>
        /// The tabs chosen in the first Init, in their order.
        /// </summary>
        private List<TabPage> tabsToShow = new List<TabPage>();

        public ArtifactIndexingResults()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chooses the tabs the results show. With formalizations as one control, the relationships, occurrences
        /// and metaproperties are listed together in one tab instead of theirs.
        /// </summary>
        public bool Init(DataStore dataStore, bool textResults, bool syntaxResults, bool relationshipsResults, bool metapropertiesResults,
            bool statisticsResults, bool artifactInfoResults, bool indexLogResults, bool isUserControlFormalizations)
        {
            bool r = base.Init(dataStore);
            tabsToShow.Clear();
            AddTab(textTabPage, textResults);
            AddTab(syntaxTabPage, syntaxResults);
            AddTab(formalizationsTabPage, isUserControlFormalizations && (relationshipsResults || metapropertiesResults));
            AddTab(relationshipsTabPage, !isUserControlFormalizations && relationshipsResults);
            AddTab(occurrencesTabPage, !isUserControlFormalizations && relationshipsResults);
            AddTab(metapropertiesTabPage, !isUserControlFormalizations && metapropertiesResults);
            AddTab(statisticsTabPage, statisticsResults);
            AddTab(artifactInfoTabPage, artifactInfoResults);
            AddTab(indexLogTabPage, indexLogResults);
            CleanTabs();
            return r;
        }

        /// <summary>
        /// Shows the results of the artifact just indexed in the chosen tabs. False without an artifact.
        /// </summary>
        public bool Init(DataStore dataStore, Artifact artifact, string htmlIndexationResult, List<SyntaxAnalysis> syntaxAnalysiss)
        {
            CleanTabs();
            if (artifact == null)
            {
                return false;
            }
            this.dataStore = dataStore;
            textTextBox.Text = artifact.Snapshot != null ? System.Text.Encoding.UTF8.GetString(artifact.Snapshot) : string.Empty;
            FillSyntax(syntaxAnalysiss ?? new List<SyntaxAnalysis>());
            foreach (RSHP rshp in artifact.RSHPs)
            {
                relationshipsListView.Items.Add(new ListViewItem(new[] { rshp.Kind != null ? rshp.Kind.NameFormat : string.Empty,
                    SideText(rshp, 1), SideText(rshp, 2), PatternText(rshp.PatternThatProducesThisRSHP) }));
                formalizationsListView.Items.Add(new ListViewItem(new[] { Properties.Resources.textStatisticsTreeListView_Relationships,
                    string.Format("{0} {1} {2}", SideText(rshp, 1), rshp.Kind != null ? rshp.Kind.NameFormat : string.Empty, SideText(rshp, 2)) }));
            }
            foreach (KE ke in artifact.KEs)
            {
                occurrencesListView.Items.Add(new ListViewItem(new[] { TermText(ke.Term),
                    ke.Term != null && ke.Term.Kind != null ? ke.Term.Kind.DescriptionFormat : string.Empty, ke.AbsolutePosition.ToString() }));
                formalizationsListView.Items.Add(new ListViewItem(new[] { Properties.Resources.textStatisticsTreeListView_Occurrences, TermText(ke.Term) }));
            }
            foreach (Meta meta in artifact.MetaProperties)
            {
                string attribute = meta.TagAsTerm != null ? TermText(meta.TagAsTerm) : meta.TagAsString;
                string value = meta.ValueAsTerm != null ? TermText(meta.ValueAsTerm) : meta.ValueAsString;
                metapropertiesListView.Items.Add(new ListViewItem(new[] { attribute, value, PatternText(meta.Pattern) }));
                formalizationsListView.Items.Add(new ListViewItem(new[] { Properties.Resources.Attribute, attribute + " = " + value }));
            }
            AddRow(statisticsListView, "Sentences", syntaxAnalysiss != null ? syntaxAnalysiss.Count : 0);
            AddRow(statisticsListView, "Tokens", syntaxAnalysiss != null ? syntaxAnalysiss.Sum(analysis => analysis.Tokens.Count) : 0);
            AddRow(statisticsListView, Properties.Resources.Patterns, syntaxAnalysiss != null ? syntaxAnalysiss.Sum(analysis => analysis.AppliedPatterns.Count) : 0);
            AddRow(statisticsListView, Properties.Resources.textStatisticsTreeListView_Relationships, artifact.RSHPs.Count);
            AddRow(statisticsListView, Properties.Resources.textStatisticsTreeListView_Occurrences,
                artifact.KEs.Count + artifact.RSHPs.Sum(rshp => rshp.KEs.Count));
            AddRow(statisticsListView, "Metaproperties", artifact.MetaProperties.Count);
            AddRow(artifactInfoListView, "Name", artifact.Name);
            AddRow(artifactInfoListView, Properties.Resources.Type, artifact.ArtifactType != null ? artifact.ArtifactType.Name : string.Empty);
            AddRow(artifactInfoListView, "Language", artifact.Language != null ? artifact.Language.Name : string.Empty);
            AddRow(artifactInfoListView, "Code", artifact.InternalCode);
            indexLogTextBox.Text = HtmlToText(htmlIndexationResult);
            return true;
        }

        /// <summary>
        /// Empties every tab, and shows the chosen ones.
        /// </summary>
        public void CleanTabs()
        {
            textTextBox.Text = string.Empty;
            syntaxTreeView.Nodes.Clear();
            foreach (ListView list in new[] { relationshipsListView, occurrencesListView, metapropertiesListView, formalizationsListView, statisticsListView, artifactInfoListView })
            {
                list.Items.Clear();
            }
            indexLogTextBox.Text = string.Empty;
            if (!resultsTabControl.TabPages.Cast<TabPage>().SequenceEqual(tabsToShow))
            {
                resultsTabControl.TabPages.Clear();
                resultsTabControl.TabPages.AddRange(tabsToShow.ToArray());
            }
        }

        private void AddTab(TabPage tab, bool show)
        {
            if (show)
            {
                tabsToShow.Add(tab);
            }
        }

        /// <summary>
        /// Each sentence with the patterns found in it (the patterns inside them below) and its tokens.
        /// </summary>
        private void FillSyntax(List<SyntaxAnalysis> syntaxAnalysiss)
        {
            syntaxTreeView.BeginUpdate();
            foreach (SyntaxAnalysis analysis in syntaxAnalysiss)
            {
                TreeNode sentence = syntaxTreeView.Nodes.Add(analysis.Text);
                SyntaxAnalysisComposite composite = SyntaxAnalysisComposite.CreateSyntaxAnalysisCompositeFromSyntaxAnalysis(analysis);
                foreach (SyntaxAnalysisComposite child in composite.Children)
                {
                    AddSyntaxNode(sentence.Nodes, child);
                }
            }
            syntaxTreeView.ExpandAll();
            syntaxTreeView.EndUpdate();
        }

        private static void AddSyntaxNode(TreeNodeCollection nodes, SyntaxAnalysisComposite composite)
        {
            TreeNode node;
            if (composite.thePatternApplied != null)
            {
                node = nodes.Add(PatternText(composite.thePatternApplied.Pattern));
            }
            else
            {
                InputInfo token = composite.theToken != null ? composite.theToken.InputInfo : null;
                Term_Tag tag = token != null ? token.GetTermTag() : null;
                node = nodes.Add(composite.FormattedSemanticAnalysis + (tag != null ? " (" + tag.DescriptionFormat + ")" : string.Empty));
            }
            foreach (SyntaxAnalysisComposite child in composite.Children)
            {
                AddSyntaxNode(node.Nodes, child);
            }
        }

        private static string SideText(RSHP rshp, byte conceptOrder)
        {
            return string.Join(" ", rshp.KEs.Where(ke => ke.Concept_order == conceptOrder).Select(ke => TermText(ke.Term)).ToArray());
        }

        private static string TermText(Term term)
        {
            return term != null ? term.NormalizedNameFormat : string.Empty;
        }

        private static string PatternText(Pattern pattern)
        {
            return pattern != null ? pattern.DescriptionFormat : string.Empty;
        }

        private static void AddRow(ListView list, string name, object value)
        {
            list.Items.Add(new ListViewItem(new[] { name, Convert.ToString(value) }));
        }

        /// <summary>
        /// The indexer's HTML result as plain lines: a line per paragraph and list item, tags dropped.
        /// </summary>
        private static string HtmlToText(string html)
        {
            if (string.IsNullOrEmpty(html))
            {
                return string.Empty;
            }
            string text = Regex.Replace(html, "</p>|</li>|<br\\s*/?>", Environment.NewLine, RegexOptions.IgnoreCase);
            text = Regex.Replace(text, "<li>", "    ", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, "<[^>]*>", string.Empty);
            return System.Net.WebUtility.HtmlDecode(text).Trim();
        }

        private static ListView NewList(params string[] columns)
        {
            ListView list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HideSelection = false };
            foreach (string column in columns)
            {
                list.Columns.Add(column, 160);
            }
            return list;
        }

        private static TabPage NewTab(string name, string text, Control content)
        {
            TabPage tab = new TabPage(text) { Name = name };
            tab.Controls.Add(content);
            return tab;
        }

        private void InitializeComponent()
        {
            this.textTextBox = new TextBox { Name = "textTextBox", Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both };
            this.syntaxTreeView = new TreeView { Name = "syntaxTreeView", Dock = DockStyle.Fill };
            this.relationshipsListView = NewList(Properties.Resources.Type, "Side 1", "Side 2", Properties.Resources.Patterns);
            this.relationshipsListView.Name = "relationshipsListView";
            this.occurrencesListView = NewList("Term", "Term tag", "Position");
            this.occurrencesListView.Name = "occurrencesListView";
            this.metapropertiesListView = NewList(Properties.Resources.Attribute, Properties.Resources.Value, Properties.Resources.Patterns);
            this.metapropertiesListView.Name = "metapropertiesListView";
            this.formalizationsListView = NewList(Properties.Resources.Type, Properties.Resources.Value);
            this.formalizationsListView.Name = "formalizationsListView";
            this.statisticsListView = NewList("Statistic", Properties.Resources.Value);
            this.statisticsListView.Name = "statisticsListView";
            this.artifactInfoListView = NewList("Property", Properties.Resources.Value);
            this.artifactInfoListView.Name = "artifactInfoListView";
            this.indexLogTextBox = new TextBox { Name = "indexLogTextBox", Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both };
            this.textTabPage = NewTab("textTabPage", "Text", this.textTextBox);
            this.syntaxTabPage = NewTab("syntaxTabPage", Properties.Resources.TabItem_SyntaxAnalysis, this.syntaxTreeView);
            this.relationshipsTabPage = NewTab("relationshipsTabPage", Properties.Resources.textStatisticsTreeListView_Relationships, this.relationshipsListView);
            this.occurrencesTabPage = NewTab("occurrencesTabPage", Properties.Resources.textStatisticsTreeListView_Occurrences, this.occurrencesListView);
            this.metapropertiesTabPage = NewTab("metapropertiesTabPage", "Metaproperties", this.metapropertiesListView);
            this.formalizationsTabPage = NewTab("formalizationsTabPage", Properties.Resources.Formalizations, this.formalizationsListView);
            this.statisticsTabPage = NewTab("statisticsTabPage", "Statistics", this.statisticsListView);
            this.artifactInfoTabPage = NewTab("artifactInfoTabPage", Properties.Resources.TabItem_Properties, this.artifactInfoListView);
            this.indexLogTabPage = NewTab("indexLogTabPage", Properties.Resources.TabItem_Log, this.indexLogTextBox);
            this.resultsTabControl = new TabControl { Name = "resultsTabControl", Dock = DockStyle.Fill };
            this.SuspendLayout();
            this.Controls.Add(this.resultsTabControl);
            this.Name = "ArtifactIndexingResults";
            this.Size = new System.Drawing.Size(600, 300);
            this.ResumeLayout(false);
        }
    }
}
