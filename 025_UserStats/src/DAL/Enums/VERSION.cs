/*
 * Data version numbers; NotValid (0) is what GetCurrentVersion returns for a missing or unreadable
 * value.
 */
namespace User.Stats.DAL.Enums
{
    internal enum VERSION
    {
        NotValid = 0,
        One = 1,
        Two = 2,
        Three = 3,
        Four = 4,
        Five = 5,
        Six = 6,
        Seven = 7,
        Eight = 8,
        Nine = 9,
        Ten = 10,
    }
}
