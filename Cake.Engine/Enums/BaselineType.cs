namespace Cake.Engine.Enums
{
    /// <summary>
    /// What a baseline freezes; the CM selector lists the ontology baselines.
    /// </summary>
    public enum BaselineType
    {
        ONTOLOGY_BASELINE
    }
}
