/*
 * Builds the advanced tab of the term detail ribbon from three term-editor controls: semantics on
 * the left, with management above statistics in a column on the right. Init stores the data store
 * and the read-only setting, then every term change, whether Init, ChangeTerm or ClearContents,
 * goes through ShowTerm, which re-initialises all three controls with the same term. The many
 * read-only properties pass the controls' current values on to the ribbon and turn empty nullable
 * values into zero or false. The small subclasses at the end change only how the editor controls
 * are wrapped or which elements stay editable in read-only mode.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Engine.Enums;
using Cake.Utilities;
using KnowledgeManager.PL.Terminology.TermEdition;
using KnowledgeManager.PL.Thesaurus;

namespace Cake.DomainReuser.Subdomains.Thesaurus.Thesaurus.AdvancedDetail
{
    /// <summary>
    /// The detail ribbon's advanced tab: the term editor's semantic,
    /// management and statistics controls for the selected term; the ribbon reads them when it saves the term.
    /// </summary>
    public class AdvancedDetailUserControl : UserControl, IThesaurusTermControl, IDisposable
    {
        public delegate void UpdateFormAfterEditEventHandler();

        public event UpdateFormAfterEditEventHandler UpdateFormAfterEdit;

        /// <summary>
        /// Public so the ribbon can reach the three controls directly as well as through the
        /// properties below.
        /// </summary>
        public readonly AdvancedTermSemanticControl termSemanticControl1 = new AdvancedTermSemanticControl();
        public readonly AdvancedTermManagementControl termManagementControl1 = new AdvancedTermManagementControl();
        public readonly AdvancedTermStatisticsControl termStatisticControl1 = new AdvancedTermStatisticsControl();

        private DataStore dataStore;
        private bool allowChangeClusters;
        private bool readOnly;

        public AdvancedDetailUserControl()
        {
            StackPanel side = new StackPanel();
            side.Children.Add(termManagementControl1);
            side.Children.Add(termStatisticControl1);
            Grid grid = new Grid();
            grid.ColumnDefinitions.Add(new ColumnDefinition());
            // The first column takes the remaining width for the semantic control, and the second
            // sizes itself to the management and statistics stack.
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            Grid.SetColumn(side, 1);
            grid.Children.Add(termSemanticControl1);
            grid.Children.Add(side);
            Content = grid;
        }

        public Term EditingTerm { get { return termSemanticControl1.EditingTerm; } }
        public Term_Tag TermTag { get { return termSemanticControl1.TermTag; } }
        public Language TermLanguage { get { return termSemanticControl1.TermLanguage; } }
        public SemanticItem RelationshipType { get { return termSemanticControl1.RelationshipType; } }
        public HashSet<SemanticItem> Clusters { get { return termSemanticControl1.Clusters; } }
        /// <summary>
        /// An unset gender or number comes back as the enum's zero value, and unset flags come back
        /// as false, so callers never see null.
        /// </summary>
        public GenderKind Gender { get { return termSemanticControl1.Gender ?? 0; } }
        public bool AllowChangeGender { get { return termSemanticControl1.AllowChangeGender ?? false; } }
        public NumberKind Number { get { return termSemanticControl1.Number ?? 0; } }
        public bool AllowChangeNumber { get { return termSemanticControl1.AllowChangeNumber ?? false; } }
        public bool Synchronize { get { return termManagementControl1.Synchronize ?? false; } }
        public bool Flag1 { get { return termManagementControl1.Flag1 ?? false; } }
        public bool Flag2 { get { return termManagementControl1.Flag2 ?? false; } }
        public bool Flag3 { get { return termManagementControl1.Flag3 ?? false; } }
        public bool Revised { get { return termManagementControl1.Revised ?? false; } }
        public long App_BaseCorpus { get { return termStatisticControl1.App_BaseCorpus; } }
        public long DF { get { return termStatisticControl1.DF; } }
        public double TFxDF { get { return termStatisticControl1.TFxDF; } }
        public double TF { get { return termStatisticControl1.TF; } }

        /// <summary>
        /// The isInsert flag is passed through to ShowTerm; read-only is kept so that later term
        /// changes apply it again.
        /// </summary>
        public bool Init(DataStore dataStore, Term term, bool isInsert, int withoutNewTerm, bool allowChangeClusters, bool readOnly)
        {
            this.dataStore = dataStore;
            this.allowChangeClusters = allowChangeClusters;
            this.readOnly = readOnly;
            return ShowTerm(term, isInsert);
        }

        private bool ShowTerm(Term term, bool isInsert)
        {
            // Only the semantic control's result decides the return value; the management and
            // statistics results are ignored.
            bool shown = termSemanticControl1.Init(dataStore, term, isInsert, 0, null, readOnly);
            termManagementControl1.Init(dataStore, term, isInsert, 0, readOnly, false);
            termStatisticControl1.Init(dataStore, term, isInsert, 0);
            return shown;
        }

        public void ChangeTerm(KE theKE)
        {
            // A null KE shows no term, but still in edit mode rather than insert mode.
            ShowTerm(theKE?.Term, false);
        }

        public void ClearContents()
        {
            // Clearing is done as an insert of no term, so the controls reset to their empty
            // new-term state.
            ShowTerm(null, true);
        }

        /// <summary>
        /// The fields are read when the ribbon saves; nothing is kept apart to check here.
        /// </summary>
        public void CheckModificationsInSelectedTerm()
        {
        }

        public void Dispose()
        {
            // Drops every subscriber so that a disposed tab no longer keeps its listeners alive or
            // calls them.
            UpdateFormAfterEdit = null;
        }
    }

    /// <summary>
    /// The term editor's semantic control, its group box named for the ribbon's layout.
    /// </summary>
    public class AdvancedTermSemanticControl : TermSemanticControl
    {
        /// <summary>
        /// Relies on the base control's content being a GroupBox; any other content makes the cast
        /// throw InvalidCastException.
        /// </summary>
        public GroupBox TermSemanticGroupBoxProperty { get { return (GroupBox)Content; } }
    }

    /// <summary>
    /// The term editor's management marks in a group box; in read-only mode none of them stays editable.
    /// </summary>
    public class AdvancedTermManagementControl : TermManagementInfoControl
    {
        public GroupBox TermManagementGroupBoxProperty { get; private set; }

        public AdvancedTermManagementControl()
        {
            // The base content is detached before it is wrapped, because a WPF element can have
            // only one logical parent and could not be placed in the new GroupBox while it is
            // still attached.
            object fields = Content;
            Content = null;
            TermManagementGroupBoxProperty = new GroupBox { Content = fields };
            Content = TermManagementGroupBoxProperty;
        }

        public FrameworkElement[] GetReadonlyExceptions()
        {
            // An empty array: in read-only mode no element is exempt from being locked.
            return new FrameworkElement[0];
        }
    }

    /// <summary>
    /// The term editor's statistics; they are shown, never edited.
    /// </summary>
    public class AdvancedTermStatisticsControl : TermStatisticsControl
    {
        public FrameworkElement[] GetReadonlyExceptions()
        {
            return new FrameworkElement[0];
        }
    }
}
