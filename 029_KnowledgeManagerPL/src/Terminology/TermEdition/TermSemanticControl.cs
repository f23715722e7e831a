using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Engine.Enums;
using KnowledgeManager.PL.Terminology.TermEdition.TermSemanticUserControls;

namespace KnowledgeManager.PL.Terminology.TermEdition
{
    /// <summary>
    /// The term editor's semantic panel: the term's tag, language, relationship type (verb tags only), clusters,
    /// gender and number and whether its words may change them.
    /// </summary>
    public class TermSemanticControl : UserControl
    {
        public delegate void SelectedUnclassifiedTermTagEventHandler(bool isEnabled, Term_Tag selectedTermTag);

        /// <summary>
        /// Raised when the tag changes, with whether a term of the tag is suggested as one of the domain.
        /// </summary>
        public event SelectedUnclassifiedTermTagEventHandler SelectedUnclassifiedTermTag;

        private readonly ComboBox termTagComboBox = new ComboBox { DisplayMemberPath = "DescriptionFormat" };
        private readonly ComboBox languageComboBox = new ComboBox { DisplayMemberPath = "WordLanguage" };
        private readonly ComboBox relationshipTypeComboBox = new ComboBox { DisplayMemberPath = "NameFormat" };
        private readonly ListBox clustersListBox = new ListBox { SelectionMode = SelectionMode.Multiple, DisplayMemberPath = "NameFormat", MinHeight = 60 };
        private readonly ComboBox genderComboBox = new ComboBox { ItemsSource = Enum.GetValues(typeof(GenderKind)) };
        private readonly CheckBox allowChangeGenderCheckBox = new CheckBox { Content = TermSemanticControlResources.ChangesGenderCheckBox_Header };
        private readonly ComboBox numberComboBox = new ComboBox { ItemsSource = Enum.GetValues(typeof(NumberKind)) };
        private readonly CheckBox allowChangeNumberCheckBox = new CheckBox { Content = TermSemanticControlResources.ChangesNumberCheckBox_Header };

        public TermSemanticControl()
        {
            ViewModel = new TermSemanticControlViewModel();
            StackPanel panel = new StackPanel { Margin = new Thickness(5) };
            AddField(panel, TermSemanticControlResources.TermTagTextBlock_Text, termTagComboBox);
            AddField(panel, TermSemanticControlResources.LanguageTextBlock_Text, languageComboBox);
            AddField(panel, TermSemanticControlResources.RelationshipTypeTextBlock_Text, relationshipTypeComboBox);
            AddField(panel, TermSemanticControlResources.ClusterTextBlock_Text, clustersListBox);
            AddField(panel, TermSemanticControlResources.GenderTextBlock_Text, genderComboBox);
            panel.Children.Add(allowChangeGenderCheckBox);
            AddField(panel, TermSemanticControlResources.NumberTextBlock_Text, numberComboBox);
            panel.Children.Add(allowChangeNumberCheckBox);
            Content = new GroupBox { Header = TermSemanticControlResources.GroupBox_Header, Content = panel };
            termTagComboBox.SelectionChanged += (sender, e) => OnTermTagChanged();
            languageComboBox.SelectionChanged += (sender, e) => ViewModel.TermLanguage = TermLanguage;
        }

        private static void AddField(Panel panel, string label, FrameworkElement field)
        {
            panel.Children.Add(new TextBlock { Text = label, Margin = new Thickness(0, 4, 0, 1) });
            panel.Children.Add(field);
        }

        public TermSemanticControlViewModel ViewModel { get; private set; }

        /// <summary>
        /// The term edited; null for a new one.
        /// </summary>
        public Term EditingTerm { get; set; }

        public Term_Tag TermTag
        {
            get { return termTagComboBox.SelectedItem as Term_Tag; }
        }

        public Language TermLanguage
        {
            get { return languageComboBox.SelectedItem as Language; }
        }

        /// <summary>
        /// The relationship type, for a term of a verb tag only.
        /// </summary>
        public SemanticItem RelationshipType
        {
            get { return TermTag != null && TermTag.HasAVerbTermTagAsARoot ? relationshipTypeComboBox.SelectedItem as SemanticItem : null; }
        }

        public HashSet<SemanticItem> Clusters
        {
            get { return new HashSet<SemanticItem>(clustersListBox.SelectedItems.Cast<SemanticItem>()); }
            set
            {
                clustersListBox.SelectedItems.Clear();
                foreach (SemanticItem cluster in value ?? new HashSet<SemanticItem>())
                {
                    clustersListBox.SelectedItems.Add(cluster);
                }
            }
        }

        public bool AllowChangeClusters
        {
            get { return ViewModel.AllowChangeClusters; }
        }

        public GenderKind? Gender
        {
            get { return genderComboBox.SelectedItem as GenderKind?; }
        }

        public bool? AllowChangeGender
        {
            get { return allowChangeGenderCheckBox.IsChecked; }
        }

        public NumberKind? Number
        {
            get { return numberComboBox.SelectedItem as NumberKind?; }
        }

        public bool? AllowChangeNumber
        {
            get { return allowChangeNumberCheckBox.IsChecked; }
        }

        /// <summary>
        /// Offers the engine's tags, languages, relationship types and clusters and shows the term's; a new term
        /// starts as a noun of the given language (the working language when none is given).
        /// </summary>
        public bool Init(DataStore dataStore, Term term, bool isInsert, int withoutNewTerm, Language language = null, bool ReadOnly = false)
        {
            CAKEEngine engine = dataStore.Engine;
            EditingTerm = term;
            termTagComboBox.ItemsSource = engine.Term_Tags.Values.Where(tag => tag.State != CAKEElementState.Deleted).OrderBy(tag => tag.Description).ToList();
            languageComboBox.ItemsSource = engine.Languages.Values.OrderBy(l => l.WordLanguage).ToList();
            relationshipTypeComboBox.ItemsSource = engine.Semantics.Values.Where(item => item.Type == SemanticType.RelationshipType).OrderBy(item => item.Name).ToList();
            clustersListBox.ItemsSource = engine.Semantics.Values.Where(item => item.Type == SemanticType.Cluster).OrderBy(item => item.Name).ToList();

            termTagComboBox.SelectedItem = term != null ? term.Kind : engine.NounType;
            languageComboBox.SelectedItem = term != null ? term.Language : language ?? engine.WorkingLanguage;
            relationshipTypeComboBox.SelectedItem = term?.RSHP_Type;
            Clusters = term?.Clusters;
            genderComboBox.SelectedItem = term != null ? term.Gender : GenderKind.NONE;
            numberComboBox.SelectedItem = term != null ? term.Number : NumberKind.NONE;
            allowChangeGenderCheckBox.IsChecked = term == null || term.AllowChangeGender;
            allowChangeNumberCheckBox.IsChecked = term == null || term.AllowChangeNumber;
            clustersListBox.IsEnabled = !ReadOnly;
            IsEnabled = !ReadOnly;
            ViewModel.TermLanguage = TermLanguage;
            OnTermTagChanged();
            return true;
        }

        private void OnTermTagChanged()
        {
            Term_Tag tag = TermTag;
            ViewModel.TermTag = tag;
            relationshipTypeComboBox.IsEnabled = tag != null && tag.HasAVerbTermTagAsARoot;
            SelectedUnclassifiedTermTag?.Invoke(tag != null && tag.BelongsToDomain_Suggested, tag);
        }
    }
}
