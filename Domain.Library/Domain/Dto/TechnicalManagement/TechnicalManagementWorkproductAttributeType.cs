namespace Domain.Dto.TechnicalManagement;

/// <summary>
/// The attribute kinds the repository stores (decimals travel encoded as strings).
/// </summary>
public enum TechnicalManagementWorkproductAttributeType
{
    String,
    Integer,
    Date,
    Boolean,
    StringList,
    IntegerList
}
