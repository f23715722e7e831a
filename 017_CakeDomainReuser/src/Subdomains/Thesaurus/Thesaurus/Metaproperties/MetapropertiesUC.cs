using System;
using System.Windows.Controls;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using KnowledgeManager.PL.Patterns.MetaProperties;
using KnowledgeManager.PL.Thesaurus;

namespace Cake.DomainReuser.Domain.InferenceRules.NewInferenceRuleWizard.MetaProperties
{
    /// <summary>
    /// The detail ribbon's properties tab: the selected term's
    /// metaproperties in the metaproperties grid, which tells when the term's sub-artifact is added or deleted.
    /// </summary>
    public class MetapropertiesUC : UserControl, IThesaurusTermControl, IDisposable
    {
        public delegate void AddOrDeleteSubArtifactInTermEventHandler(KE originalKEToDrawArtifactContent, bool delete);

        public event AddOrDeleteSubArtifactInTermEventHandler AddOrDeleteSubArtifactInTerm;

        private readonly MetapropertiesDataGrid metapropertiesGrid = new MetapropertiesDataGrid();

        public MetapropertiesUC()
        {
            metapropertiesGrid.AddOrDeleteSubArtifactInTerm += (ke, delete) => AddOrDeleteSubArtifactInTerm?.Invoke(ke, delete);
            Content = metapropertiesGrid;
        }

        /// <summary>
        /// The grid of the term's metaproperties: its context menu only when editing, its total row when asked,
        /// hidden when the grid is not wanted; this tab has no text view (rtb).
        /// </summary>
        public bool Init(DataStore dataStore, KE selectedKE, bool showTotalRow, bool rtb, bool grid, bool readOnly)
        {
            metapropertiesGrid.Visibility = grid ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
            return metapropertiesGrid.Init(dataStore, selectedKE, !readOnly, showTotalRow);
        }

        public void ChangeTerm(KE theKE)
        {
            metapropertiesGrid.ChangeTerm(theKE);
        }

        public void ClearContents()
        {
            metapropertiesGrid.ClearContents();
        }

        public void CheckModificationsInSelectedTerm()
        {
            metapropertiesGrid.CheckModificationsInSelectedTerm();
        }

        public void Dispose()
        {
            AddOrDeleteSubArtifactInTerm = null;
        }
    }
}
