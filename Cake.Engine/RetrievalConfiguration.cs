using System.Collections.Generic;
using Cake.Engine.Enums;

namespace Cake.Engine
{
    /// <summary>
    /// The parameters of one retrieval configuration: how topology and semantics are weighed, the
    /// punishments for differences between artifacts, the acceptance thresholds and the limits of a search.
    /// It is stored in the engine as an AI of type Retrieval.
    /// </summary>
    public partial class RetrievalConfiguration
    {
        /// <summary>
        /// The default configuration (the values the retrieval settings control starts with).
        /// </summary>
        public RetrievalConfiguration()
        {
            Name = "Default";
            TopologyOrSemanticPonderation = 0.99D;
            RSHPsDifferentTypePunishment = 0.5D;
            KEsAsymetricPunishment = 5D;
            KEsDifferentArtifactsTypePunishment = 5D;
            Term_ArtifactPunishment = 8D;
            ParentTermsPunishment = 0.3D;
            ArtifactRSHPsKEsPonderation = 0.65D;
            SemanticAcceptanceThreshold = 0.5D;
            TopologyAcceptanceThreshold = 0.5D;
            PrecisionLevel = RetrievalPrecisionLevel.Medium;
            PropagableRSHPTypes = new HashSet<int>();
            MaxNumberOfArtifactsBeforeNotify = 500;
            MaxNumberOfArtifactsInMemoryForRetrieval = 10000;
            MaxNumberOfAcceptedArtifacts = 5000;
            MaxNumberOfArtifactsToProcessInRetrieval = 5000;
        }

        public int InternalCode { get; set; }

        public string Name { get; set; }

        public double TopologyOrSemanticPonderation { get; set; }

        public double RSHPsDifferentTypePunishment { get; set; }

        public double KEsAsymetricPunishment { get; set; }

        public double KEsDifferentArtifactsTypePunishment { get; set; }

        public bool ActivateSubArtifactsComparison { get; set; }

        public double Term_ArtifactPunishment { get; set; }

        public double ChildrenTermsPunishment { get; set; }

        public double ParentTermsPunishment { get; set; }

        public double ArtifactRSHPsKEsPonderation { get; set; }

        public double SemanticAcceptanceThreshold { get; set; }

        public double TopologyAcceptanceThreshold { get; set; }

        public RetrievalPrecisionLevel PrecisionLevel { get; set; }

        /// <summary>
        /// The codes of the relationship types along which the retrieval propagates.
        /// </summary>
        public HashSet<int> PropagableRSHPTypes { get; set; }

        public int MaxNumberOfArtifactsBeforeNotify { get; set; }

        public int MaxNumberOfArtifactsInMemoryForRetrieval { get; set; }

        public int MaxNumberOfAcceptedArtifacts { get; set; }

        public int MaxNumberOfArtifactsToProcessInRetrieval { get; set; }

        /// <summary>
        /// The retrieval configuration the engine stores with the code; null when it stores none of that
        /// code. The code loaded is handed back.
        /// </summary>
        public static RetrievalConfiguration Load(CAKEEngine Engine, byte Index, ref int ConfigurationId)
        {
            AI ai;
            if (Engine == null || !Engine.AIs.TryGetValue(Index, out ai) || ai.Type != ConfigurationType.Retrieval)
            {
                return null;
            }
            RetrievalConfiguration result = new RetrievalConfiguration();
            result.InternalCode = ai.InternalCode;
            result.Name = ai.Name;
            ai.RestoreParameters(result);
            ConfigurationId = result.InternalCode;
            return result;
        }

        /// <summary>
        /// Stores the configuration in the engine under its code (a new code when it has none yet) and gives
        /// back the stored AI.
        /// </summary>
        public AI Save(CAKEEngine Engine)
        {
            AI ai;
            if (!Engine.AIs.TryGetValue((byte)InternalCode, out ai) || InternalCode == 0)
            {
                ai = Engine.AddAI(Name, ConfigurationType.Retrieval);
                InternalCode = ai.InternalCode;
            }
            ai.Name = Name;
            ai.StoreParameters(this);
            return ai;
        }
    }
}
