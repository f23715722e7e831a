// 017's metaproperties window of the new-rule wizard (the transformation area's PatternSlotLinkedWindow opens it): Init
// hands the artifact (or, without one, the name and description the first save gives a new one), the slot's operations
// and value types to 029's MetapropertiesDataGrid; OK saves the metaproperties when saving is active and leaves the
// artifact that holds them in PropertiesArtifact.
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Engine.Enums;

namespace Cake.DomainReuser.Domain.InferenceRules.NewInferenceRuleWizard.MetaProperties
{
    public partial class MetapropertiesWindow : Window
    {
        private bool saveActive;

        public MetapropertiesWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The artifact that holds the metaproperties once the window is accepted.
        /// </summary>
        public Artifact PropertiesArtifact { get; private set; }

        public bool Init(DataStore dataStore, ICollection<Meta> metaProperties, Artifact artifact, string artifactName, string artifactDescription,
            bool showContextMenu, bool showTotalRow, bool saveActive, List<IGenericContainer> operations,
            Dictionary<string, List<METAPROPERTIESIndexValueType>> typesOfValues, string tabHeader, int tabIndex, Pattern_SLOT slot)
        {
            this.saveActive = saveActive;
            this.PropertiesArtifact = artifact;
            this.ArtifactNameTextBox.Text = artifactName;
            this.ArtifactDescriptionTextBox.Text = artifactDescription;

            if (tabIndex >= 0 && tabIndex < this.MetapropertiesTabControl.Items.Count)
            {
                TabItem tab = (TabItem)this.MetapropertiesTabControl.Items[tabIndex];
                if (!string.IsNullOrWhiteSpace(tabHeader))
                {
                    tab.Header = tabHeader;
                }
                this.MetapropertiesTabControl.SelectedIndex = tabIndex;
            }

            return this.PropertiesDataGrid.Init(dataStore, null, false, false, null, null, null, string.Empty, false, false, 0,
                showContextMenu, false, metaProperties, showTotalRow, true, false, false, operations, typesOfValues, null, -1,
                slot, artifact, artifactName, artifactDescription);
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            if (this.saveActive)
            {
                this.PropertiesDataGrid.SaveMetas();
            }
            // Without an artifact given, the grid made one on its first save.
            this.PropertiesArtifact = this.PropertiesDataGrid._artifactToDraw ?? this.PropertiesArtifact;
            this.DialogResult = true;
        }
    }
}
