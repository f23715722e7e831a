using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Quarinor.Face.OslcKm
{
    /// <summary>
    /// An artifact that the knowledge interface's parser reads from the file (by its name): its requirements are
    /// the artifacts it holds (a paragraph of a text, an element of a model), numbered from 1 in their order, each
    /// described by its name (a paragraph's text).
    /// </summary>
    public class Block : FileBlock
    {
        public Block(Project project, string name)
            : base(project, name, name)
        {
        }

        protected override IEnumerable<IWorkproductInformation> ReadWorkproducts()
        {
            SRL.Artifact artifact = ((Project)Project).Artifacts().FirstOrDefault(a => a.Name == Code);
            return (artifact?.OwnedArtifacts ?? new List<SRL.Artifact>())
                .Select((owned, index) => (IWorkproductInformation)new FileRequirement(this, (index + 1).ToString(CultureInfo.InvariantCulture), null, owned.Name, null));
        }
    }
}
