/*
 * Represents a project as an authoring client reports it, with its identity, its permission flags
 * and the blocks created for it. AuthoringBlock's constructor calls AddBlock, so the blocks list
 * fills as blocks are made. Close empties every block's work products and marks the project
 * closed.
 */
using System.Collections.Generic;
using System.Linq;

namespace Quarinor.Face.Authoring
{
    /// <summary>
    /// A project of the requirements tool as an authoring client describes it. Its blocks are the
    /// ones created for it.
    /// </summary>
    public partial class AuthoringProject : IProject
    {
        private readonly List<AuthoringBlock> _blocks = new List<AuthoringBlock>();

        public AuthoringProject(IDatabase database, string location, string name, string code, string login,
            bool canCreateBlocks, bool canCreateRequirements, bool canEditRequirements, bool canCalculateQuality, bool canSaveQuality)
        {
            Database = database;
            Location = location;
            Name = name;
            Code = code;
            Login = login;
            CanCreateBlocks = canCreateBlocks;
            CanCreateRequirements = canCreateRequirements;
            CanEditRequirements = canEditRequirements;
            CanCalculateQuality = canCalculateQuality;
            CanSaveQuality = canSaveQuality;
            // Starts as an empty string, not null, so report code can use it before a caller sets
            // it.
            ApplicationName = string.Empty;
        }

        public IDatabase Database { get; }

        public string Location { get; }

        public string Name { get; private set; }

        public string Code { get; private set; }

        public string Login { get; }

        public bool CanCreateBlocks { get; }

        public bool CanCreateRequirements { get; }

        public bool CanEditRequirements { get; }

        public bool CanCalculateQuality { get; }

        public bool CanSaveQuality { get; }

        /// <summary>
        /// Name of the application shown in the reports made for this project.
        /// </summary>
        public string ApplicationName { get; set; }

        public bool IsClosed { get; private set; }

        public IEnumerable<IBlock> Blocks => _blocks;

        /// <summary>
        /// Internal, so blocks join only through AuthoringBlock's constructor.
        /// </summary>
        internal void AddBlock(AuthoringBlock block)
        {
            _blocks.Add(block);
        }

        /// <summary>
        /// Builds a new set on each call, so blocks sharing a code appear once.
        /// </summary>
        public HashSet<string> GetBlockCodes()
        {
            return new HashSet<string>(_blocks.Select(b => b.Code));
        }

        /// <summary>
        /// Always returns false for authoring projects.
        /// </summary>
        public bool IsLoadingLogVerboseLevelEnabled()
        {
            return false;
        }

        /// <summary>
        /// The blocks themselves stay in the project, and a second call repeats the clearing.
        /// </summary>
        public void Close()
        {
            foreach (AuthoringBlock block in _blocks)
            {
                block.ClearWorkproducts();
            }
            IsClosed = true;
        }
    }
}
