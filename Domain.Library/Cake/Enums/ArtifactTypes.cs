namespace Cake.Enums
{
    /// <summary>
    /// Artifact types by their JC: the two JCs whose property groups 001's PropertyGroupConfigurationManager loads ahead.
    /// </summary>
    public enum ArtifactTypes
    {
        Document = 6000,
        Requirement = 15015
    }
}
