namespace Domain.Model.Cake;

public enum MetaTagValueType
{
    String = 0,
    Integer = 1,
    Double = 2,
    Date = 3,
    Boolean = 4
}
