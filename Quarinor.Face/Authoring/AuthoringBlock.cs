/*
 * Represents a module of an authoring project, with its permission flags and the list of
 * requirements put into it. The constructor registers the block with its project, which is how
 * AuthoringProject gets its blocks. Requirements enter through AddBlockRequirement and leave by
 * exclusion or clearing, and Workproducts exposes that same list.
 */
using System.Collections.Generic;

namespace Quarinor.Face.Authoring
{
    /// <summary>
    /// A block (module) of an authoring project. It registers itself in its project and holds the
    /// requirements added to it.
    /// </summary>
    public partial class AuthoringBlock : IBlock
    {
        private readonly List<IRequirement> _requirements = new List<IRequirement>();

        public AuthoringBlock(AuthoringProject project, string code, string name, string location, string description, string url,
            bool canCreateRequirements, bool canEditRequirements, bool canDeleteRequirements, bool canCalculateQuality,
            bool canSaveQuality, bool canReport, bool canAuthor, bool isEnabled)
        {
            Project = project;
            Code = code;
            Name = name;
            Location = location;
            Description = description;
            Url = url;
            CanCreateRequirements = canCreateRequirements;
            CanEditRequirements = canEditRequirements;
            CanDeleteRequirements = canDeleteRequirements;
            CanCalculateQuality = canCalculateQuality;
            CanSaveQuality = canSaveQuality;
            CanReport = canReport;
            CanAuthor = canAuthor;
            IsEnabled = isEnabled;
            // Registration comes last, so the project gets a fully set block. A null project
            // leaves the block unregistered.
            project?.AddBlock(this);
        }

        public IProject Project { get; }

        public string Code { get; }

        public string Name { get; }

        public string Location { get; }

        public string Description { get; }

        public string Url { get; }

        public bool CanCreateRequirements { get; }

        public bool CanEditRequirements { get; }

        public bool CanDeleteRequirements { get; }

        public bool CanCalculateQuality { get; }

        public bool CanSaveQuality { get; }

        public bool CanReport { get; }

        public bool CanAuthor { get; }

        public bool IsEnabled { get; }

        /// <summary>
        /// Exposes the live list, not a copy, so adding or removing requirements while enumerating
        /// it throws.
        /// </summary>
        public IEnumerable<IWorkproductInformation> Workproducts => _requirements;

        public void AddBlockRequirement(IRequirement requirement, bool replaceSameCode)
        {
            if (replaceSameCode)
            {
                // Codes are compared ordinally and case-sensitively. For example, with "R1", "r1"
                // and "R1" in the list, adding another "R1" with replacement on removes both "R1"
                // entries and keeps "r1".
                _requirements.RemoveAll(r => string.CompareOrdinal(r.WorkProductInternalCode, requirement.WorkProductInternalCode) == 0);
            }
            _requirements.Add(requirement);
        }

        public void ClearBlockRequirements()
        {
            _requirements.Clear();
        }

        public void ExcludeWorkproductFromBlock(IWorkproductInformation workproduct)
        {
            // Removes only the first match. A work product that is not an IRequirement becomes
            // null here, so nothing is removed.
            _requirements.Remove(workproduct as IRequirement);
        }

        public void ClearWorkproducts()
        {
            // Has the same effect as ClearBlockRequirements. AuthoringProject.Close calls this
            // one.
            _requirements.Clear();
        }
    }
}
