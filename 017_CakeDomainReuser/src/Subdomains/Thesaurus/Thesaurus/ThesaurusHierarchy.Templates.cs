using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace Cake.DomainReuser.Subdomains.Thesaurus.Thesaurus
{
    public partial class ThesaurusHierarchy
    {
        /// <summary>
        /// The children each tree shows, by the template names' prefix: the generalization, composition and other
        /// asymmetric hierarchies; the filtering views list the matches without children.
        /// </summary>
        private static readonly string[][] TemplateChildren =
        {
            new[] { "Hierachical", "HierarchyChildrenTerms" }, new[] { "Composition", "CompositionChildrenTerms" },
            new[] { "Assymetrical", "AssymetricalChildrenTerms" }, new[] { "FeatureModel", "AssymetricalChildrenTerms" },
            new[] { "Metadata", "AssymetricalChildrenTerms" }, new[] { "Filtering", null },
        };

        private static readonly string[] TemplateNames =
        {
            "HierachicalDataTemplateView", "HierachicalDataTemplateView_ThreeState", "HierachicalDataTemplateTreeView_TwoState",
            "HierachicalDataTemplateView_OnlyTermsWithMetas", "HierachicalDataTemplateView_OnlyTermsWithModels",
            "HierachicalDataTemplateTreeView_ReportResults", "HierachicalClassificationDataTemplateView", "HierachicalRshpDataTemplateView_ThreeState",
            "CompositionDataTemplateView", "CompositionDataTemplateView_ThreeState", "CompositionDataTemplateView_TwoState",
            "CompositionDataTemplateView_OnlyTermsWithMetas", "CompositionDataTemplateView_OnlyTermsWithModels",
            "CompositionDataTemplateTreeView_ReportResults", "CompositionClassificationDataTemplateView",
            "AssymetricalDataTemplateView", "AssymetricalDataTemplateView_ThreeState", "AssymetricalDataTemplateView_TwoState",
            "AssymetricalDataTemplateView_OnlyTermsWithMetas", "AssymetricalDataTemplateView_OnlyTermsWithModels",
            "AssymetricalDataTemplateTreeView_ReportResults", "AssymetricalClassificationDataTemplateView",
            "FeatureModelDataTemplateView", "FeatureModelDataTemplateView_TwoState", "MetadataDataTemplateView_ThreeState",
            "MetadataDataTemplateView_TwoState", "FilteringDataTemplateTreeView", "FilteringDataTemplateTreeView_ThreeState",
            "FilteringDataTemplateTreeView_TwoState", "FilteringDataTemplateTreeView_OnlyTermsWithMetas",
            "FilteringDataTemplateTreeView_OnlyTermsWithModels", "FilteringDataTemplateTreeView_ReportResults",
            "FilteringRshpDataTemplateTreeView_ThreeState",
        };

        /// <summary>
        /// Puts in the tree's resources the term templates that the thesaurus editor, the selector and the CM diff
        /// pick by name: the term's name (after its classification code in the classification views, with its scope
        /// note as tooltip in the report views), a check box on the element's selection in the selecting views
        /// (three-state in the *_ThreeState ones; its clicks reach TermCheckBox) and the hierarchy's children.
        /// </summary>
        private void AddTermTemplates()
        {
            foreach (string name in TemplateNames)
            {
                var panel = new FrameworkElementFactory(typeof(StackPanel));
                panel.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);
                if (name.Contains("State") || name.Contains("OnlyTerms"))
                {
                    var checkBox = new FrameworkElementFactory(typeof(CheckBox));
                    checkBox.SetValue(ToggleButton.IsThreeStateProperty, name.EndsWith("_ThreeState"));
                    checkBox.SetBinding(ToggleButton.IsCheckedProperty, new Binding("SelectedCakeElement"));
                    checkBox.AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(TermCheckBox_Click));
                    panel.AppendChild(checkBox);
                }
                if (name.Contains("Classification"))
                {
                    panel.AppendChild(TextFactory("Term.ClassificationCode", null));
                }
                panel.AppendChild(TextFactory("Term.NormalizedNameFormat", name.EndsWith("_ReportResults") ? "Term.ScopeNote" : null));

                var template = new HierarchicalDataTemplate { VisualTree = panel };
                foreach (string[] children in TemplateChildren)
                {
                    if (name.StartsWith(children[0]) && children[1] != null)
                    {
                        template.ItemsSource = new Binding(children[1]);
                        break;
                    }
                }
                ThesaurusHierarchyWPF.Resources[name] = template;
            }
        }

        private static FrameworkElementFactory TextFactory(string textPath, string toolTipPath)
        {
            var text = new FrameworkElementFactory(typeof(TextBlock));
            text.SetBinding(TextBlock.TextProperty, new Binding(textPath));
            text.SetValue(FrameworkElement.MarginProperty, new Thickness(2, 0, 2, 0));
            if (toolTipPath != null)
            {
                text.SetBinding(FrameworkElement.ToolTipProperty, new Binding(toolTipPath));
            }
            return text;
        }
    }
}
