using System.Collections.Generic;

namespace Quarinor.Face
{
    /// <summary>
    /// A project of a requirements tool, holding its blocks (modules).
    /// </summary>
    public partial interface IProject
    {
        IDatabase Database { get; }

        string Location { get; }

        string Name { get; }

        string Code { get; }

        string ApplicationName { get; }

        IEnumerable<IBlock> Blocks { get; }

        HashSet<string> GetBlockCodes();

        bool IsLoadingLogVerboseLevelEnabled();

        void Close();
    }
}
