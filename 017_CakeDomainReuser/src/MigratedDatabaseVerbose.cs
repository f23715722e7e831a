/*
 * Holds two schema strings, previous and current, both assigned by the constructor.
 */
namespace Cake.DomainReuser
{
    internal class MigratedDatabaseVerbose
    {
        internal string PreviousDbSchema;
        internal string CurrentDbSchema;

        internal MigratedDatabaseVerbose(string before, string now)
        {
            PreviousDbSchema = before;
            CurrentDbSchema = now;
        }
    }
}
