using System.Collections.ObjectModel;

namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// How the repository lets Active Directory accounts in: permissive or restrictive, with the rules for domain
    /// users and for administrators.
    /// </summary>
    public class ADIntegration
    {
        /// <summary>
        /// A new integration: permissive, no rules.
        /// </summary>
        public static ADIntegration Default
        {
            get { return new ADIntegration(); }
        }

        public ADIntegrationMode IntegrationMode { get; set; }

        public ObservableCollection<ADRule> UserRules { get; set; } = new ObservableCollection<ADRule>();

        public ObservableCollection<ADRule> AdminRules { get; set; } = new ObservableCollection<ADRule>();
    }

    /// <summary>
    /// The integration modes, in the order the integration screen lists them.
    /// </summary>
    public enum ADIntegrationMode
    {
        Permissive = 0,
        Restrictive = 1
    }
}
