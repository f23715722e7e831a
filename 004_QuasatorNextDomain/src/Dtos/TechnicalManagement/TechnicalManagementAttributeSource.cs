namespace Quasator.Next.Domain.Dtos.TechnicalManagement
{
    /// <summary>
    /// Where a technical-management type and its attributes are defined.
    /// </summary>
    public enum TechnicalManagementAttributeSource
    {
        Unknown,
        Predefined,
        UserDefined
    }
}
