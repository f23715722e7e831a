namespace Cake.PreservationWatch.Infrastructure.Configuration.OntologyEntities;

/// <summary>
/// Where the Turtle export of an alert is written.
/// </summary>
public class OntologyFileStorage
{
    /// <summary>
    /// Gets or sets the directory that receives the exported alert files.
    /// </summary>
    public string OutputDirectory { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the file name of an exported alert.
    /// </summary>
    public string FileName { get; set; } = string.Empty;
}
