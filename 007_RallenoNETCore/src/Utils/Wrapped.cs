/*
 * Declares enums for network resource scope, resource type and display type. ResourceType values
 * are not contiguous, and display types run from 0x00 to 0x0b.
 */
namespace Ralleno.NET.Core.Utils
{
    #region Net structs
    public enum ResourceScope
    {
        /// <summary>
        /// Members after Connected take the values 2 to 5 implicitly, so reordering them changes
        /// their numbers.
        /// </summary>
        Connected = 1,
        GlobalNetwork,
        Remembered,
        Recent,
        Context
    };

    public enum ResourceType
    {
        Any = 0,
        Disk = 1,
        Print = 2,
        Reserved = 8,
    }

    public enum ResourceDisplaytype
    {
        Generic = 0x0,
        Domain = 0x01,
        Server = 0x02,
        Share = 0x03,
        File = 0x04,
        Group = 0x05,
        Network = 0x06,
        Root = 0x07,
        Shareadmin = 0x08,
        Directory = 0x09,
        Tree = 0x0a,
        Ndscontainer = 0x0b
    }
    #endregion
}
