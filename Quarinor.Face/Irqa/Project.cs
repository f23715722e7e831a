/*
 * Describes a repository project by code and name and parses its user groups from a
 * comma-separated "id:name" list. Like the other simple projects, it has no blocks and nothing to
 * close.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Quarinor.Face.Irqa
{
    /// <summary>
    /// A project of an IRQA repository, with the user groups its users work in.
    /// </summary>
    public class Project : IProject
    {
        public Project(Database database, string code, string name, string userGroups)
        {
            Database = database;
            Code = code;
            Name = name;
            UserGroups = new Dictionary<int, string>();
            // A null list gives no groups, and empty pieces from doubled commas are dropped.
            foreach (string group in (userGroups ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // Splits at the first ':' only, so "3:Team:A" keeps "Team:A" as the name. Example:
                // "1:Admins,x:Bad,2:Readers" gives {1: Admins, 2: Readers}, skipping the entry
                // with a non-numeric id; a repeated id keeps the later name.
                string[] idAndName = group.Split(new[] { ':' }, 2);
                int id;
                if (idAndName.Length == 2 && int.TryParse(idAndName[0], out id))
                {
                    UserGroups[id] = idAndName[1];
                }
            }
        }

        public IDatabase Database { get; }

        public string Location
        {
            get { return Name; }
        }

        public string Name { get; }

        public string Code { get; }

        public string ApplicationName
        {
            get { return "IRQA"; }
        }

        public Dictionary<int, string> UserGroups { get; }

        public IEnumerable<IBlock> Blocks
        {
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
