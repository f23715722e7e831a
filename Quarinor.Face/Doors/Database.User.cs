/*
 * Gives the database no user name: User always returns null.
 */
namespace Quarinor.Face.Doors
{
    public partial class Database
    {
        public string User => null;
    }
}
