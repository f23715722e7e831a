namespace Domain.Entity.Entities.EngineeringProject;

/// <summary>
/// Row of engineering_perimeter_modules.
/// </summary>
public class PerimeterModuleEntity
{
    public int PerimeterId { get; set; }
    public int ModuleId { get; set; }
}
