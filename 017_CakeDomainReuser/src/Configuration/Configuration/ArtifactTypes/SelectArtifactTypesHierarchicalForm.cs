/*
 * A dialog that hosts the artifactTypes1 tree control for picking artifact types, plus a tree list
 * item that mirrors a type and its subtypes. Init restores checkbox states from a preselected set
 * when in selector mode, then initializes the tree control. Accepting copies the control's checked
 * set into SelectArtifactTypes before clearing the checkbox properties held in the engine.
 * Cancelling, or closing without OK, clears them without copying.
 */
using Cake.DomainReuser.BLL;
using KnowledgeManager.PL.Extensions;
using Cake.Engine;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using KnowledgeManager.PL.Base;
using Cake.DomainReuser.Configuration.Configuration.ArtifactTypes.ArtifactTypesEditing;
using Cake.DomainReuser.Properties;

namespace Cake.DomainReuser.Configuration.Configuration.ArtifactTypes
{
    public partial class SelectArtifactTypesHierarchicalForm : KnowledgeManagerBaseForm
    {
        private bool selector;
        /// <summary>
        /// Stays null until the dialog is accepted in selector mode.
        /// </summary>
        private HashSet<Cake.Engine.ArtifactType> selectArtifactTypes = null;

        public HashSet<Cake.Engine.ArtifactType> SelectArtifactTypes
        {
            get
            {
                return selectArtifactTypes;
            }
        }

        public SelectArtifactTypesHierarchicalForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns false when the base Init fails, leaving the controls untouched; otherwise
        /// returns the result of the tree control's Init.
        /// </summary>
        public bool Init(DataStore dataStore, bool selector, HashSet<Cake.Engine.ArtifactType> selectedArtifactTypes)
        {
            bool isOk = base.Init(dataStore);
            if (isOk)
            {
                this.selector = selector;
                this.acceptButton.Visible = true;
                this.closeButton.Text = Resources.CancelButtonText;
                // Checkbox states of the preselected types are restored before the tree is
                // initialized, so the tree shows them checked.
                if (selector)
                    selectedArtifactTypes.RecuperateCheckboxStatesTreeView<Cake.Engine.ArtifactType>(true);
                isOk = this.artifactTypes1.Init(dataStore, selector);

            }
            return isOk;
        }

        public override void Refresh()
        {
            base.Refresh();
            this.artifactTypes1.Refresh();
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            CancelButtonForm();
        }

        private void CancelButtonForm()
        {
            ClearPropertiesCheckBoxInEngine();
            DialogResult = DialogResult.Cancel;
        }

        private void acceptButton_Click(object sender, EventArgs e)
        {
            if (selector)
            {
                // The set is taken before ClearPropertiesCheckBoxInEngine clears the checkbox
                // flags.
                selectArtifactTypes = this.artifactTypes1.SelectArtifactTypes;
            }
            ClearPropertiesCheckBoxInEngine();
            DialogResult = DialogResult.OK;
        }

        private void ClearPropertiesCheckBoxInEngine()
        {
            if (selector)
                this.artifactTypes1.ClearPropertiesCheckboxAllArtifactTypes();
        }

        /// <summary>
        /// Closing by any route other than accept runs the cancel path, so checkbox flags set
        /// during the dialog are cleared. The accept path has already set OK and is not cleared
        /// twice.
        /// </summary>
        private void ArtifactTypeSelector_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult != System.Windows.Forms.DialogResult.OK)
            {
                CancelButtonForm();
            }
        }
    }

    /// <summary>
    /// Tree list row for one artifact type, with internal code, name and JC as columns and one
    /// child row per subtype, built recursively. Sorting is turned off, so rows keep the order in
    /// which SubTypes returns them. A null type gives an empty row.
    /// </summary>
    public class ArtifactTypesTreeListViewItem : System.Windows.Forms.TreeListViewItem
    {
        private Cake.Engine.ArtifactType artifactType;

        public ArtifactTypesTreeListViewItem(Cake.Engine.ArtifactType artifactType)
        {
            if (artifactType != null)
            {
                this.artifactType = artifactType;
                this.ImageIndex = 0;
                this.Items.Sortable = false;
                this.Items.SortOrder = System.Windows.Forms.SortOrder.None;
                this.Items.SortOrderRecursively = System.Windows.Forms.SortOrder.None;
                this.Text = artifactType.InternalCode.ToString();
                this.SubItems.Add(artifactType.Name);
                this.SubItems.Add(artifactType.JC.ToString());
                CakeIntegerDictionary<CAKEElementWithSuperType> subtypes = artifactType.SubTypes(false);
                if (subtypes != null && subtypes.Count > 0)
                {
                    foreach (var subtype in subtypes.Values)
                    {
                        this.Items.Add(new ArtifactTypesTreeListViewItem((Cake.Engine.ArtifactType)subtype));
                    }
                }

            }
        }
    }
}
