/*
 * Adds a read-only user name to every database.
 */
namespace Quarinor.Face
{
    public partial interface IDatabase
    {
        string User { get; }
    }
}
