// 017's term-tag tree that the term-tag selector (TermTagSelector) hosts: Init, getSelectedTermTags,
// ClearPropertiesCheckboxAllTermTags, needRefreshIntegrity.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using KnowledgeManager.PL.Base;
using KnowledgeManager.PL.Thesaurus;

namespace Cake.DomainReuser.Domain.LightOntology.TermTags
{
    /// <summary>
    /// Shows the engine's term tags as a tree and keeps the check state on each tag's
    /// SelectedCakeElement flag rather than in the nodes. Init sets those flags from the given set,
    /// a click writes them back, and getSelectedTermTags reads them.
    /// </summary>
    public class TermTags : KnowledgeManagerBaseUserControl
    {
        public EventHandler needRefreshIntegrity;

        private readonly TreeView termTagsTreeView;

        public TermTags()
        {
            termTagsTreeView = new TreeView { Name = "termTagsTreeView", Dock = DockStyle.Fill, HideSelection = false };
            termTagsTreeView.AfterCheck += TermTagsTreeView_AfterCheck;
            Controls.Add(termTagsTreeView);
        }

        /// <summary>
        /// Lists the engine's term tags as their hierarchy (a tag under its parent, by order). Only in SELECT mode
        /// the tags carry check boxes, the given ones checked.
        /// </summary>
        public bool Init(DataStore dataStore, EnumThesaurusSelector enumTS, bool threeState, HashSet<Term_Tag> termTags)
        {
            bool result = base.Init(dataStore);
            if (result)
            {
                termTagsTreeView.BeginUpdate();
                termTagsTreeView.Nodes.Clear();
                // Check boxes appear only in SELECT mode, but the tags' flags are set from the
                // given set in every mode.
                termTagsTreeView.CheckBoxes = enumTS == EnumThesaurusSelector.SELECT;
                AddNodes(termTagsTreeView.Nodes, null, termTags);
                termTagsTreeView.ExpandAll();
                termTagsTreeView.EndUpdate();
            }
            return result;
        }

        /// <summary>
        /// The checked term tags.
        /// </summary>
        public HashSet<Term_Tag> getSelectedTermTags()
        {
            // Reads the flags of every term tag in the engine, whether or not it appears in the
            // tree; a null flag counts as unchecked.
            return new HashSet<Term_Tag>(engine.Term_Tags.Values.Where(termTag => termTag.SelectedCakeElement == true));
        }

        public void ClearPropertiesCheckboxAllTermTags()
        {
            // Clears only the tags' flags; the check marks in the tree stay as they are until Init
            // runs again.
            foreach (Term_Tag termTag in engine.Term_Tags.Values)
            {
                termTag.SelectedCakeElement = false;
            }
        }

        private void AddNodes(TreeNodeCollection nodes, Term_Tag parent, HashSet<Term_Tag> termTags)
        {
            // Walks down the tree from the tags with a null parent, ordering siblings by Order and
            // then by Description.
            foreach (Term_Tag termTag in engine.Term_Tags.Values.Where(termTag => termTag.Parent == parent).OrderBy(termTag => termTag.Order).ThenBy(termTag => termTag.Description))
            {
                // Overwrites any earlier flag on each tag it visits, so a tag left out of the
                // given set ends up unchecked even if it was checked before.
                termTag.SelectedCakeElement = termTags != null && termTags.Contains(termTag);
                TreeNode node = new TreeNode(termTag.Description) { Tag = termTag, Checked = termTag.SelectedCakeElement == true };
                nodes.Add(node);
                AddNodes(node.Nodes, termTag, termTags);
            }
        }

        /// <summary>
        /// Copies each node's new check state back onto its tag, so getSelectedTermTags reflects
        /// the user's clicks.
        /// </summary>
        private void TermTagsTreeView_AfterCheck(object sender, TreeViewEventArgs e)
        {
            ((Term_Tag)e.Node.Tag).SelectedCakeElement = e.Node.Checked;
        }
    }
}
