using System.Linq;
using Cake.Engine.Enums;

namespace Cake.Engine
{
    public partial class CAKEEngine
    {
        private CakeIntegerDictionary<RBS_Rule> rbs_Rules;

        private SemanticItem semantics_Acc_MetadataCatalog;

        private SemanticItem semantics_Acc_MetadataInstances;

        /// <summary>
        /// The semantic view of the metadata catalog (the first ACC view): the engine's root semantic of that name (one
        /// its repository holds), made on first use.
        /// </summary>
        public SemanticItem Semantics_Acc_MetadataCatalog
        {
            get { return semantics_Acc_MetadataCatalog ?? (semantics_Acc_MetadataCatalog = RootSemanticItem("Metadata catalog")); }
        }

        /// <summary>
        /// The semantic view of the metadata instances (the second ACC view), found or made as the catalog's.
        /// </summary>
        public SemanticItem Semantics_Acc_MetadataInstances
        {
            get { return semantics_Acc_MetadataInstances ?? (semantics_Acc_MetadataInstances = RootSemanticItem("Metadata instances")); }
        }

        private SemanticItem RootSemanticItem(string Name)
        {
            return Semantics.Values.FirstOrDefault(s => s.Parent == null && s.Name == Name) ?? AddSemanticItem(Name, null);
        }

        /// <summary>
        /// The rules of the rule-based system that the engine holds.
        /// </summary>
        public CakeIntegerDictionary<RBS_Rule> RBS_Rules
        {
            get { return rbs_Rules ?? (rbs_Rules = new CakeIntegerDictionary<RBS_Rule>()); }
        }

        /// <summary>
        /// The feature model's "mandatory" relationship subtype, set where the engine's content defines it.
        /// </summary>
        public SemanticItem Semantics_FeatureModel_Mandatory_Type { get; set; }

        /// <summary>
        /// The artifact whose relationships the hierarchies are calculated from; null for the domain artifact.
        /// </summary>
        public Artifact ArtifactForCalculatingHierarchies { get; set; }

        public bool IsRBSContentLoadedforConnectionWindow { get; internal set; }

        public bool IsRBSContentLoadedforSIP { get; internal set; }

        public bool IsRBSContentLoadedforTransformation { get; internal set; }

        public bool IsRBSContentLoadedforV_V { get; internal set; }

        public RBS_Rule AddRBS_Rule(string Name, RBSRuleType Type)
        {
            RBS_Rule rule = new RBS_Rule(this, NextCode(), Name, Type);
            RBS_Rules.Add(rule.InternalCode, rule);
            return rule;
        }

        /// <summary>
        /// The rule with the given code; null when the engine has none or it was deleted.
        /// </summary>
        public RBS_Rule RBS_RuleFromCode(int InternalCode)
        {
            RBS_Rule rule;
            if (RBS_Rules.TryGetValue(InternalCode, out rule) && rule.State != CAKEElementState.Deleted && rule.State != CAKEElementState.REMOVED)
            {
                return rule;
            }
            return null;
        }
    }
}
