/*
 * Represents one project in the database's folder tree, handing out its blocks list and deriving
 * its display name from the location path.
 */
using System.Collections.Generic;

namespace Quarinor.Face.Doors
{
    /// <summary>
    /// A DOORS project, known by its location in the database's folder tree ("/Folder/Project") and its code.
    /// </summary>
    public class Project : IProject
    {
        private readonly List<IBlock> blocks = new List<IBlock>();

        public Project(Database database, string location, string code)
        {
            Database = database;
            Location = location;
            Code = code;
        }

        public IDatabase Database { get; }

        public string Location { get; }

        public string Name
        {
            // Takes the text after the last '/': "/Folder/Project" gives "Project", and a location
            // with no '/' is returned whole.
            get { return Location.Substring(Location.TrimEnd('/').LastIndexOf('/') + 1); }
        }

        public string Code { get; }

        public string ApplicationName
        {
            get { return "DOORS"; }
        }

        public IEnumerable<IBlock> Blocks
        {
            get { return blocks; }
        }

        public HashSet<string> GetBlockCodes()
        {
            var codes = new HashSet<string>();
            // Duplicate block codes collapse into one entry of the set.
            foreach (IBlock block in blocks)
            {
                codes.Add(block.Code);
            }

            return codes;
        }

        public bool IsLoadingLogVerboseLevelEnabled()
        {
            // The cast holds because the constructor accepts only this namespace's Database type.
            return ((Database)Database).IsLoadingLogVerboseLevelEnabled;
        }

        public void Close()
        {
        }
    }
}
