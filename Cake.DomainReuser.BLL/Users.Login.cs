namespace Cake.DomainReuser.BLL
{
    public partial class Users
    {
        /// <summary>
        /// True when the repository has the user with this password.
        /// </summary>
        public bool ValidateUserLogin(string userName, string password)
        {
            bool needEngineToCreateUser = false;
            bool isAdmin = false;
            return UsersRepository.ValidateUser(connections, userName, password, ref needEngineToCreateUser, ref isAdmin);
        }
    }
}
