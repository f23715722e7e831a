using Cake.Engine;

namespace Cake.DomainReuser.BLL
{
    public partial class UserInfo
    {
        /// <summary>
        /// The session's user as the engine names a person (a suggestion's author): its login and name, whether it
        /// is an administrator; no engine, as the repository's users are not the engine's saved ones.
        /// </summary>
        public static implicit operator User(UserInfo userInfo)
        {
            if (userInfo == null)
            {
                return null;
            }
            return new User(null, userInfo.Login, userInfo.Name, userInfo.Name, string.Empty, userInfo.IsAdmin, false, false, string.Empty, string.Empty, 0,
                (int)(userInfo.IsAdmin ? Permission.Administrator : Permission.None));
        }
    }
}
