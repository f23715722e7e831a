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
        // The value kinds the new-rule wizard's metaproperty editors set (017): a number (float or int), a date,
        // yes/no, a terminology element enumeration, and a value that is a slot of the pattern (one bookmark, or
        // the slots the application gives).
        @float,
        @int,
        date,
        yesno_boolean,
        Terminology_Element_Enumeration,
        Terminology_Element_Bookmark_Enumeration,
        pattern_SLOT_fromApplication,
        // The value kinds of a rule's metaproperty as 017's pattern metaproperties screen filters them: a slot of the
        // rule, a list of slots of linked patterns.
        SLOT,
        LinkedToPatternList,
        // The value types as 017's basic-type name converter names them: a number, a term, a cluster, no value and a
        // relationship, and the string, date, boolean and slot kinds above under their VT_ names.
        VT_NUMBER,
        VT_TERM,
        VT_CLUSTER,
        VT_NONE,
        VT_RELATIONSHIP,
        // A range of two numbers, as 017's Excel term import gives a property read from an initial and a final value.
        RANGE,
        VT_STRING = String,
        VT_DATE = Date,
        VT_BOOL = Boolean,
        VT_SLOT = SLOT,
        // The names 017's Excel term import gives the string, number, date, boolean and term kinds.
        STRING = String,
        NUMERIC = VT_NUMBER,
        DATE = Date,
        BOOLEAN = Boolean,
        TERM = VT_TERM
    }
}
