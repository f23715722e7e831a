/*
 * Describes a server project by code and name only: it has no blocks, no verbose loading log and
 * nothing to release on Close.
 */
using System.Collections.Generic;
using System.Linq;

namespace Quarinor.Face.Integrity
{
    /// <summary>
    /// A project of an Integrity server, known by its code and its name.
    /// </summary>
    public class IntegrityProject : IProject
    {
        public IntegrityProject(IntegrityServer server, string code, string name)
        {
            Database = server;
            Code = code;
            Name = name;
        }

        public IDatabase Database { get; }

        public string Location
        {
            // No separate location is kept, so the name serves as the location too.
            get { return Name; }
        }

        public string Name { get; }

        public string Code { get; }

        public string ApplicationName
        {
            get { return "Integrity"; }
        }

        public IEnumerable<IBlock> Blocks
        {
            // Always empty, as is GetBlockCodes, so callers iterating blocks find nothing here.
            get { return Enumerable.Empty<IBlock>(); }
        }

        public HashSet<string> GetBlockCodes()
        {
            return new HashSet<string>();
        }

        public bool IsLoadingLogVerboseLevelEnabled()
        {
            return false;
        }

        public void Close()
        {
        }
    }
}
