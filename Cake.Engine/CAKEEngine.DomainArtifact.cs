using System;
using System.Linq;

namespace Cake.Engine
{
    public partial class CAKEEngine
    {
        /// <summary>
        /// The product version the engine is sold as, shown in the programs' title bars.
        /// </summary>
        public const string Commercial_SW_Version = "17";

        /// <summary>
        /// The build the running program was made for (its compilation mode), as the program sets it.
        /// </summary>
        public static bool IsZaldatix { get; set; }

        public static bool IsRalsaren { get; set; }

        private CakeIntegerDictionary<Library> libraries;
        private Artifact domainArtifact;

        /// <summary>
        /// The repository's libraries, quality certificates and external connectors by code.
        /// </summary>
        public CakeIntegerDictionary<Library> Libraries
        {
            get { return libraries ?? (libraries = new CakeIntegerDictionary<Library>()); }
        }

        /// <summary>
        /// The artifact that holds the domain's own knowledge (its relationships between terms).
        /// </summary>
        public Artifact DomainArtifact
        {
            get { return domainArtifact ?? (domainArtifact = new Artifact(this, NextCode(), "Domain")); }
        }

        public Library AddLibrary(string LibUri)
        {
            Library library = new Library(this, NextCode(), LibUri);
            Libraries.Add(library.InternalCode, library);
            return library;
        }

        /// <summary>
        /// The KE of the domain artifact (alone or in one of its relationships) with that code; null if none.
        /// </summary>
        public KE KEFromCode(int InternalCode)
        {
            return DomainArtifact.KEs.Concat(DomainArtifact.RSHPs.SelectMany(rshp => rshp.KEs))
                .FirstOrDefault(ke => ke.InternalCode == InternalCode);
        }

        /// <summary>
        /// Takes every relationship of the artifact with both sides into the term hierarchy: side 1 becomes a
        /// parent of side 2 under the relationship's kind. Links already known are kept once.
        /// </summary>
        public void CalculateAllHierarchicalStructures(Artifact Artifact)
        {
            if (Artifact == null)
            {
                return;
            }
            foreach (RSHP rshp in Artifact.RSHPs)
            {
                Term ascendant = rshp.KEs.Where(ke => ke.Concept_order == 1).Select(ke => ke.Term).FirstOrDefault();
                Term descendant = rshp.KEs.Where(ke => ke.Concept_order == 2).Select(ke => ke.Term).FirstOrDefault();
                if (ascendant == null || descendant == null || ascendant == descendant)
                {
                    continue;
                }
                if (!TermRelations.Any(link => link.Item1 == ascendant && link.Item2 == descendant && link.Item3 == rshp.Kind))
                {
                    AddTermRelation(ascendant, descendant, rshp.Kind);
                }
                if (!descendant.Parents.Contains(ascendant))
                {
                    descendant.Parents.Add(ascendant);
                }
            }
        }

        public Artifact AddArtifact(string Name)
        {
            return new Artifact(this, NextCode(), Name);
        }

        /// <summary>
        /// A relationship of that kind in the artifact between two terms (KEs with concept orders 1 and 2).
        /// </summary>
        public RSHP AddRSHP(Artifact Artifact, SemanticItem Kind, Term Source, Term Target)
        {
            RSHP rshp = new RSHP(Artifact, true, Kind, null, 0, false, false, 0, false, false, false, false, 0, 0, NextCode());
            new KE(rshp, Source, 1, 0, 0, 0, NextCode());
            new KE(rshp, Target, 2, 0, 0, 0, NextCode());
            return rshp;
        }

        /// <summary>
        /// The term alone in the artifact (a KE outside any relationship).
        /// </summary>
        public KE AddKE(Artifact Artifact, Term Term)
        {
            return new KE(Artifact, Term, 0, 0, 0, 0, NextCode());
        }
    }
}
