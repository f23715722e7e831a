namespace Domain.Dto.Stats;

/// <summary>
/// Counts of the repository as one user sees it.
/// </summary>
public class GeneralRepositoryStats
{
    public int NumberOfProjects { get; set; }
    public int NumberOfSessions { get; set; }
    public int NumberOfModules { get; set; }
    public int NumberOfMeasures { get; set; }
}
