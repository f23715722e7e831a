namespace Domain.Model.Cake;

public enum MetaTagValueType
{
    String = 0,
    Integer = 1,
    Double = 2,
    Date = 3,
    Boolean = 4,
    STRING = String,

    /// <summary>
    /// A value of a source attribute kept as gzip, base64 text (parsed by 014's InternalPropertiesUtils).
    /// </summary>
    Html_MEDATA = 5
}
