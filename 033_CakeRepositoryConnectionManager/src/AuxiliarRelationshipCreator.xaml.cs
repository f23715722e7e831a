/*
 * Modal dialog that lets the user pick an artifact type or a relationship type from names held by
 * the engine, or type a new name through an "other" entry. The caller constructs it, calls Init
 * with the engine and a flag that chooses which list to show, and then shows it. Init fills the
 * combo box through LoadComboboxes, with a placeholder first and the "other" entry last. The OK
 * handler checks the choice, stores the chosen or typed name for ArtifactType, and closes with a
 * true dialog result, while Cancel sets it to false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Cake.Engine;
using Cake.Utilities;

namespace Cake.RepositoryConnectionManager
{
    public partial class AuxiliarRelationshipCreator : Window
    {
        /// <summary>
        /// Name accepted by the OK handler; it stays null until OK succeeds, so callers should read
        /// ArtifactType only after a true dialog result.
        /// </summary>
        string myArtifactType;
        /// <summary>
        /// Ontology code passed to Init, stored without checks and returned unchanged by Ontology.
        /// </summary>
        int? myOntologyCode;
        /// <summary>
        /// Resource text naming what is being chosen, either artifact or relationship; Init sets it
        /// and the OK handler formats it into its warnings, so it is null if Init was never called.
        /// </summary>
        string processingElement;

        public int? Ontology
        {
            get
            {
                return myOntologyCode;
            }
        }

        public string ArtifactType
        {
            get
            {
                return myArtifactType;
            }
        }

        public AuxiliarRelationshipCreator()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets up the dialog before it is shown. With isArtifact true the list holds every
        /// artifact type name; otherwise the label and title change and the list holds only
        /// semantic items whose type is RelationshipType. Both lists are sorted by name. A null
        /// engine skips all of this and leaves the combo box unfilled. Any exception, including a
        /// failed cast of the engine's collections to the dictionary types, is shown as a generic
        /// message and logged instead of being thrown.
        /// </summary>
        public void Init(CAKEEngine engine, int? codOntology = null, bool isArtifact = true)
        {
            try
            {
                myOntologyCode = codOntology;
                if (engine != null)
                {
                    List<string> listOfComponents = new List<string>();
                    if (isArtifact)
                    {
                        processingElement = My.Resources.AuxiliarRelationshipCreatorResources.ARTIFACTCONST;
                        foreach (ArtifactType key in ((Dictionary<int, ArtifactType>)engine.ArtifactTypes).Values.OrderBy(item => item.Name))
                        {
                            listOfComponents.Add(key.Name);
                        }
                    }
                    else
                    {
                        processingElement = My.Resources.AuxiliarRelationshipCreatorResources.RSHPCONST;
                        this.txtArtifact.Text = My.Resources.AuxiliarRelationshipCreatorResources.RSHPT_TYPE_TAG;
                        this.Title = My.Resources.AuxiliarRelationshipCreatorResources.WINDOW_TITLE2;
                        foreach (SemanticItem key in ((Dictionary<int, SemanticItem>)engine.Semantics).Values.Where(item => item.Type == Cake.Engine.SemanticType.RelationshipType).OrderBy(item => item.Name))
                        {
                            listOfComponents.Add(key.Name);
                        }
                    }
                    LoadComboboxes(listOfComponents);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(My.Resources.AuxiliarRelationshipCreatorResources.EXCEPTION_GENERIC_MESSAGE, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                LogV15.GetInstance().WriteException(ex);
            }
        }

        /// <summary>
        /// Builds the combo box list as the select placeholder at index 0, then the given names,
        /// then the "other" entry. For names A and B it gives [placeholder, A, B, other]. A null or
        /// empty list gives an empty combo box with neither placeholder nor "other" entry.
        /// </summary>
        private void LoadComboboxes(List<string> listOfComponents)
        {
            List<string> listToView = new List<string>();
            if (listOfComponents != null && listOfComponents.Count > 0)
            {
                listToView.Add(My.Resources.AuxiliarRelationshipCreatorResources.SELECT_OPTION);
                foreach (string value in listOfComponents)
                {
                    listToView.Add(value);
                }
                listToView.Add(My.Resources.AuxiliarRelationshipCreatorResources.OTHER_OPTION);
            }
            this.cbxArtifactType.ItemsSource = listToView;
            // Starting on the placeholder makes the OK handler treat the dialog as unanswered
            // until the user picks a real entry.
            this.cbxArtifactType.SelectedIndex = 0;
        }

        /// <summary>
        /// The free-text box is enabled only while the "other" entry is selected; the match is made
        /// on the text, ignoring case, not on the position.
        /// </summary>
        private void cbxArtifactType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (string.Compare(this.cbxArtifactType.SelectedValue?.ToString(), My.Resources.AuxiliarRelationshipCreatorResources.OTHER_OPTION, true) == 0)
            {
                this.txtOthers.IsEnabled = true;
            }
            else
            {
                this.txtOthers.IsEnabled = false;
            }
        }

        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Index 0 is the placeholder and -1 means nothing is selected; both are refused
                // and focus returns to the combo box.
                if (this.cbxArtifactType.SelectedIndex <= 0)
                {
                    MessageBox.Show(string.Format(My.Resources.AuxiliarRelationshipCreatorResources.MSG_SELECTARTIFACTTYPE, processingElement), WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    this.cbxArtifactType.Focus();
                    return;
                }

                if (string.Compare(this.cbxArtifactType.SelectedValue?.ToString(), My.Resources.AuxiliarRelationshipCreatorResources.OTHER_OPTION, true) == 0)
                {
                    // Only empty text is refused; text made only of spaces is accepted as the
                    // name.
                    if (string.IsNullOrEmpty(this.txtOthers.Text))
                    {
                        MessageBox.Show(string.Format(My.Resources.AuxiliarRelationshipCreatorResources.MSG_INSERTOTHERS, processingElement), WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        this.txtOthers.Focus();
                        return;
                    }

                    myArtifactType = this.txtOthers.Text;
                    this.DialogResult = true;
                    this.Close();
                }
                else
                {
                    myArtifactType = this.cbxArtifactType.SelectedValue?.ToString();
                    this.DialogResult = true;
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(My.Resources.AuxiliarRelationshipCreatorResources.EXCEPTION_GENERIC_MESSAGE, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                LogV15.GetInstance().WriteException(ex);
            }
        }

        /// <summary>
        /// Setting DialogResult to false closes a window shown with ShowDialog, and ArtifactType is
        /// left as it was.
        /// </summary>
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }
    }
}
