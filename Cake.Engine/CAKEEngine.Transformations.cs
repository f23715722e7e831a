using System.Linq;

namespace Cake.Engine
{
    public partial class CAKEEngine
    {
        private const string SlotsGenerationAndTranslationArtifactTypeName = "Slots generation and translation";

        private const string TermsGenerationAndTranslationArtifactTypeName = "Terms generation and translation";

        private const string ModelGenerationArtifactTypeName = "Model generation";

        private const string CustomTransformationArtifactTypeName = "Custom transformation";

        /// <summary>
        /// The type of the transformations that write a text matched by source patterns again as linked target
        /// patterns (slot to slot links); added the first time it is asked for.
        /// </summary>
        public ArtifactType SlotsGenerationAndTranslationArtifactType
        {
            get { return ArtifactTypeFromName(SlotsGenerationAndTranslationArtifactTypeName); }
        }

        /// <summary>
        /// The type of the artifact, under a transformation, whose metaproperties link a source term (value) to the
        /// target term (attribute) written in its place.
        /// </summary>
        public ArtifactType TermsGenerationAndTranslationArtifactType
        {
            get { return ArtifactTypeFromName(TermsGenerationAndTranslationArtifactTypeName); }
        }

        /// <summary>
        /// The type of the transformations that write target patterns from given input values (no source text).
        /// </summary>
        public ArtifactType ModelGenerationArtifactType
        {
            get { return ArtifactTypeFromName(ModelGenerationArtifactTypeName); }
        }

        /// <summary>
        /// The type of the transformations written as custom code (a rule of the rule-based system does the work).
        /// </summary>
        public ArtifactType CustomTransformationArtifactType
        {
            get { return ArtifactTypeFromName(CustomTransformationArtifactTypeName); }
        }

        /// <summary>
        /// The slot with that code among the slots of the engine's patterns; null when none has it.
        /// </summary>
        public Pattern_SLOT Pattern_SLOTFromCode(int InternalCode)
        {
            return Patterns.Values.SelectMany(pattern => pattern.Pattern_SLOTs).FirstOrDefault(slot => slot.InternalCode == InternalCode);
        }

        private ArtifactType ArtifactTypeFromName(string name)
        {
            ArtifactType type = ArtifactTypes.Values.FirstOrDefault(t => t.Name == name);
            if (type == null)
            {
                type = new ArtifactType(this, NextCode(), name);
                ArtifactTypes.Add(type.InternalCode, type);
            }
            return type;
        }
    }
}
