// Cake.Revamp2.Dal: how well a variability (feature) model element is formed.
// The values are the ones 006's converters map to icons.
namespace Cake.Revamp2.Dal.VariabilityModel.Elements
{
    public enum VariabilityModelState
    {
        Unknown,
        Incorrectly,
        Satisfactory,
        Good,
        Excellent
    }
}
