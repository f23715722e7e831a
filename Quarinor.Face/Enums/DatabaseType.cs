namespace Quarinor.Face.Enums
{
    /// <summary>
    /// Kind of requirements tool a database face connects to.
    /// </summary>
    public enum DatabaseType
    {
        Unknown = 0,
        Generic,
        CSV,
        Doors,
        DoorsNextGeneration,
        Integrity,
        RequisitePro,
        Slate,
        SparxEnterpriseArchitect,
        Synergy,
        Rhapsody,
        Word,
        Excel,
        Reqif,
        Reqtify,
        Native,
        Oslc,
        Km
    }
}
