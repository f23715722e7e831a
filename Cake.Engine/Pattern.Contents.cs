namespace Cake.Engine
{
    public partial class Pattern
    {
        /// <summary>
        /// Empties the pattern of its slots, the relationships to generate and the metaproperties, so that an edited
        /// pattern can be written again (the new-rule wizard's edit mode).
        /// </summary>
        public void ClearSLOTsRSHPsAndMETAPROPERTIES()
        {
            Pattern_SLOTs.Clear();
            rshpsToGenerate.Clear();
            metaProperties.Clear();
        }

        /// <summary>
        /// Whether the pattern generates relationships (the rules screens' filter).
        /// </summary>
        public bool HasRshps()
        {
            return rshpsToGenerate.Count > 0;
        }

        /// <summary>
        /// Whether the pattern has examples (the rules screens' filter).
        /// </summary>
        public bool HasExamples()
        {
            return Pattern_Examples.Count > 0;
        }
    }
}
