namespace Cake.Engine.Enums
{
    public enum METAPROPERTIESIndexValueType
    {
        String,
        Integer,
        Decimal,
        Double,
        Boolean,
        Date,
        MultipleOrFixedString,
        bool1
    }
}
