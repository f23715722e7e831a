// Cake.Revamp2.Pl: a node of the feature model as the view draws it (the view reads its State).
using Cake.Revamp2.Dal.VariabilityModel.Elements;

namespace Cake.Revamp2.Pl
{
    public class FeatureModelVisualNode
    {
        public VariabilityModelState State { get; set; }
    }
}
