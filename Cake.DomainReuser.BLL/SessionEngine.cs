using System;
using Cake.Engine;
using Cake.IConnectionFactory;
using Privara.Licensing;

namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// The engine of a service session: the engine and the repository user (and directory account)
    /// it works for.
    /// </summary>
    public partial class SessionEngine : CAKEEngine
    {
        /// <summary>
        /// An engine built in memory.
        /// </summary>
        public SessionEngine()
        {
        }

        /// <summary>
        /// The engine opened on a repository under the process's global licence; a refused licence
        /// throws before anything is opened.
        /// </summary>
        public SessionEngine(bool loadElements, ICakeConnections connection, FeatureManager featureManager)
            : base(loadElements, connection, featureManager)
        {
        }

        /// <summary>
        /// The repository user the engine works for.
        /// </summary>
        public UserInfo ActiveUser { get; set; }

        public string ActiveADUser { get; private set; }

        public string ActiveADUserName { get; private set; }

        /// <summary>
        /// Names the directory account (full and short name) the engine works for.
        /// </summary>
        public void SetActiveADUser(string adUser, string userName)
        {
            ActiveADUser = adUser;
            ActiveADUserName = userName;
        }

        /// <summary>
        /// The account the process runs under, as DOMAIN\user when withDomain.
        /// </summary>
        public string GetActiveUserFromLoginAsString(bool withDomain)
        {
            return withDomain ? Environment.UserDomainName + "\\" + Environment.UserName : Environment.UserName;
        }
    }
}
