using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Cake.Engine;
using Cake.DomainReuser.BLL;
using KnowledgeManager.PL.Thesaurus;
using Cake.Utilities;

namespace Cake.DomainReuser.Subdomains.Metadata
{
    /// <summary>
    /// Lógica de interacción para MetadataValuesAndInstancesUserControl.xaml
    /// </summary>
    public partial class MetadataValuesAndInstancesUserControl : UserControl
    {
        private DataStore _dataStore;
        private KE _selectedKEInTree;
        public MetadataValuesAndInstancesUserControl()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Hay dos tipos:
        ///     - Metadatos, en cuyo caso selectedKEInTree es el Metadata_Container
        ///         que se comprueba en el árbol lateral y el usuario debe marcar
        ///         sus valores de metadatos (Metadata) para dejarlo en el estado
        ///         deseado.
        ///         
        ///     - Valores de Metadatos, en cuyo caso selectedKEInTree es el MetadataCatalog
        ///         que se marca en el árbol lateral y el usuario marca los valores 
        ///         de metadatos (Metadata) que se deben usar para seccionar el espacio
        ///         de conocimiento (por ejemplo, qué grupos de patrones aparecen en el
        ///         menú contextual, qué términos aparecen en el árbol lateral de
        ///         términos, etc)
        /// </summary>
        /// <param name="dataStore"></param>
        /// <param name="selectedKE"></param>
        internal void Init(DataStore dataStore, KE selectedKE)
        {
            _dataStore = dataStore;
            _selectedKEInTree = selectedKE;

            Init_Internal();
        }

        private void Init_Internal()
        {
            // The values returned for this container are passed in as the pre-checked set.
            HashSet<Term> selectedValues = _dataStore.Vocabulary.Acc_GetMetadataAndValuesToCheckFromContainer(_selectedKEInTree); 

            bool showLeftTreeOnRightButtonMouseClicked = false;
            selectorUserControl.TheMainGroupbox.Header = Properties.Resources.MetadataGroupboxHeader;

            // Selector opened over the metadata catalog in Metadatas mode. The left tree does not
            // open on right click, and both KE sets are empty.
            this.selectorUserControl.Init(_dataStore, _dataStore.Engine.Semantics_Acc_MetadataCatalog, _selectedKEInTree, EnumThesaurusSelector.Metadatas, null, null, null, new HashSet<KE>(), selectedValues, showLeftTreeOnRightButtonMouseClicked, new HashSet<KE>(), true, true);

        }

        private void applyButton_Click(object sender, RoutedEventArgs e)
        {
        }
    }
}
