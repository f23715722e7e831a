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
        bool1,
        // Value kinds of a rule's metaproperty: a number (float or int), a date,
        // yes/no, a terminology element enumeration, and a value that is a slot of the pattern (one bookmark, or
        // the slots the application gives).
        @float,
        @int,
        date,
        yesno_boolean,
        Terminology_Element_Enumeration,
        Terminology_Element_Bookmark_Enumeration,
        pattern_SLOT_fromApplication,
        // Value kinds of a rule's metaproperty: a slot of the rule, a list of slots of linked patterns.
        SLOT,
        LinkedToPatternList,
        // The basic value types: a number, a term, a cluster, no value and a relationship, and the string, date,
        // boolean and slot kinds above under their VT_ names.
        VT_NUMBER,
        VT_TERM,
        VT_CLUSTER,
        VT_NONE,
        VT_RELATIONSHIP,
        // A range of two numbers: a property with an initial and a final value.
        RANGE,
        VT_STRING = String,
        VT_DATE = Date,
        VT_BOOL = Boolean,
        VT_SLOT = SLOT,
        // Other names for the string, number, date, boolean and term kinds.
        STRING = String,
        NUMERIC = VT_NUMBER,
        DATE = Date,
        BOOLEAN = Boolean,
        TERM = VT_TERM
    }
}
