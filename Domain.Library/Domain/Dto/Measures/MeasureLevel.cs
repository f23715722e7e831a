namespace Domain.Dto.Measures;

/// <summary>
/// What the ids of an export name: project modules, connections, folders or perimeters.
/// </summary>
public enum MeasureLevel
{
    ProjectModule,
    Connection,
    Folder,
    Perimeter
}
