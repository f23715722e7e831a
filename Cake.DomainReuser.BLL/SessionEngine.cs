using System;
using Cake.Engine;

namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// The engine of a service session: the engine and the repository user (and directory account)
    /// it works for.
    /// </summary>
    public class SessionEngine : CAKEEngine
    {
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
