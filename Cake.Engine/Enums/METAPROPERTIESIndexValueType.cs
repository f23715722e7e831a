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
        LinkedToPatternList
    }
}
