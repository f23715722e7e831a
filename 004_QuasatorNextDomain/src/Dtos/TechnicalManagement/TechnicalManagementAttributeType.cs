namespace Quasator.Next.Domain.Dtos.TechnicalManagement
{
    /// <summary>
    /// Kind of value a technical-management attribute holds.
    /// </summary>
    public enum TechnicalManagementAttributeType
    {
        String,
        Integer,
        Date,
        Boolean,
        StringList,
        IntegerList,
        Decimal,
        DecimalList
    }
}
