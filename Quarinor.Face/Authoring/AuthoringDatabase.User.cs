/*
 * Exposes the database's Login as its User.
 */
namespace Quarinor.Face.Authoring
{
    public partial class AuthoringDatabase
    {
        public string User => Login;
    }
}
