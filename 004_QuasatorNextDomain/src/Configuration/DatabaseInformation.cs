namespace Quasator.Next.Domain.Configuration;

/// <summary>
/// ACS runtime settings for the managed ontology database (see file-settings ES.Next.Ses.Db / ACS.ES.Next.Ses.Db).
/// </summary>
public class DatabaseInformation
{
    /// <summary>
    /// Assigned to CakeSettings.OntologyDatabaseId when an ACS bundle is active. Must be startup, not the applicationsettings key.
    /// </summary>
    public int OntologyDatabaseId { get; set; }
}
