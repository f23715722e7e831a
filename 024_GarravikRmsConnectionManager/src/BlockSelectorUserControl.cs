/*
 * Lets the user pick one block of a project by name into a read-only text box and exposes the
 * matching block object. Init must run first: it stores the project, gets the requirement
 * management system from the project's database type, labels the controls with that system's word
 * for a block, and collects the block names. The search button, or a click on the text box, opens
 * a modal string picker over those names, and the delete button clears the text. SelectedBlock
 * looks the current text up again among the project's blocks each time it is read.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using Cake.Engine;
using Cake.Utilities;
using Quarinor.Bll;
using Garravik.RmsConnectionManager.My.Resources;
using Quarinor.Face;
using Quarinor.Face.Enums;

namespace Garravik.RmsConnectionManager
{
    public partial class BlockSelectorUserControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Set only by Init with a non-null project; a later Init with null keeps the earlier
        /// project and rms.
        /// </summary>
        RequirementManagementSystem rms;
        IProject project;
        HashSet<string> qualityBlocks;

        /// <summary>
        /// Null when the text is blank, when Init has stored no project, or when no name matches;
        /// the comparison is case-sensitive and the first matching block wins.
        /// </summary>
        public IBlock SelectedBlock
        {
            get
            {
                IBlock result = null;

                if (!string.IsNullOrWhiteSpace(selectedModuleTextBox.Text) && project != null)
                {
                    result = this.project.Blocks.Where(blk => string.Compare(blk.Name, this.selectedModuleTextBox.Text, false) == 0).Select(blk => blk).FirstOrDefault();
                }

                return result;
            }
        }

        private string SelectedBlockName
        {
            get => this.selectedModuleTextBox.Text;
            set => this.selectedModuleTextBox.Text = value;
        }

        public bool Init(IProject project)
        {
            // Rebuilt on every call, so the picker offers only the current project's names, and it
            // stays empty when project is null.
            this.qualityBlocks = new HashSet<string>();

            bool result = false;

            if (project != null)
            {
                this.project = project;
                this.rms = project.Database.Type.GetRms();
                var projectName = project.Name;
                if (!string.IsNullOrWhiteSpace(projectName))
                {
                    // Shortens only the name shown in the group box header: a 55-character name
                    // becomes its first 40 characters, while the project keeps its full name.
                    const int MaxLen = 40;
                    if (projectName.Length > MaxLen)
                    {
                        projectName = projectName.Substring(0, MaxLen);
                    }
                }
                this.selectorGroupBox.Text = string.Format(StringFormatter.GetInstance(), Resources.MODULE_SELECTOR_HEADER_FORMAT, projectName, RequirementManagementSystemResources.Block(this.rms));
                this.blockLabel.Text = string.Format(StringFormatter.GetInstance(), "{0:c}:", RequirementManagementSystemResources.Block(this.rms));
                if (project.Blocks != null && project.Blocks.Count() > 0)
                {
                    foreach (var block in project.Blocks)
                    {
                        // The set keeps one copy of each name, so two blocks with the same name
                        // appear once in the picker.
                        this.qualityBlocks.Add(block.Name);
                    }
                }

                result = true;
            }

            return result;
        }

        private void searchBlockButton_Click(System.Object sender, System.EventArgs e)
        {
            this.Search(false);
        }

        private void deleteBlockSelectionButton_Click(object sender, EventArgs e)
        {
            this.Search(true);
        }

        /// <summary>
        /// Clicking the read-only text box opens the picker just like the search button.
        /// </summary>
        private void txtQualityConnecionDB_MouseClick(System.Object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.Search(false);
        }

        private void Search(bool delete)
        {
            if (delete)
            {
                this.SelectedBlockName = string.Empty;
            }
            else
            {
                var wind = new GenericStringSelectorWindow();
                WPFDatabaseConfiguration.SetOwner(this.FindForm(), wind);
                wind.Init(this.qualityBlocks, RequirementManagementSystemResources.Block(this.rms), RequirementManagementSystemResources.Blocks(this.rms), null, false);
                var res = wind.ShowDialog();
                // ShowDialog returns a nullable bool, and only an explicit true replaces the text,
                // so a cancelled dialog keeps the previous selection.
                if (res.HasValue && res.Value == true)
                {
                    this.SelectedBlockName = wind.SelectedAttribute;
                }
            }
        }
    }
}
