namespace Domain.Dto.TechnicalManagement;

public enum TechnicalManagementAttributeSource
{
    Unknown,
    Predefined,
    UserDefined
}
