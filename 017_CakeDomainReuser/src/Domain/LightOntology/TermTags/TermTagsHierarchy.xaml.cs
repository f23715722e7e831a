/*
 * Code-behind for a WPF term-tag tree whose counter property keeps a label in step with its value
 * and whose check-box clicks are passed on to any TermTagCheckBox subscriber.
 */
using Cake.Engine;
using KnowledgeManager.PL.Extensions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Cake.DomainReuser.Domain.LightOntology.TermTags
{
    public partial class TermTagsHierarchy : UserControl
    {
        public RoutedEventHandler TermTagCheckBox;

        public int TermTagsHierarchyCounter
        {
            get { return _termTagsHierarchyCounter; }
            set
            {
                _termTagsHierarchyCounter = value;
                // Each assignment rewrites the label, so a value of 7 shows as "7".
                TermTagsHierarchyNumberLabel.Text = _termTagsHierarchyCounter.ToString();
            }
        }
        private int _termTagsHierarchyCounter;

        public TermTagsHierarchy()
        {
            InitializeComponent();
        }

        private void TermTagCheckBox_Click(object sender, RoutedEventArgs e)
        {
            if (TermTagCheckBox != null)
            {
                // Forwards the original sender, so subscribers receive the clicked check box.
                TermTagCheckBox(sender, e);
            }
        }
    }
}
