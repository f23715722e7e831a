using System.Windows.Controls;

namespace Cake.DomainReuser.Subdomains.InferenceRuleGroups.InferenceRuleGroups
{
    /// <summary>
    /// The rule groups view hosted by InferenceRuleGroups: the groups grid and the rules of the selected group.
    /// </summary>
    public partial class PatternsGroupsUserControl : UserControl
    {
        public PatternsGroupsUserControl()
        {
            InitializeComponent();
        }
    }
}
