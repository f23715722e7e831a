namespace Cake.Engine.Enums
{
    /// <summary>
    /// What a generic configuration screen configures: the databases the repository's changes are federated to (as
    /// the configuration screen of the changes federation and the save's confirmation name them).
    /// </summary>
    public enum GenericConfigurationType
    {
        ChangeFederation = 1,
        Federator = ChangeFederation
    }
}
