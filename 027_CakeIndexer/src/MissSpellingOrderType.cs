/*
 * Three ordering choices; EntryOrden starts at 1, so LongFirst is 2 and ShortFirst 3.
 */
#region Using Directives

#endregion

public enum MissSpellingOrderType
{
    EntryOrden = 1,
    LongFirst,
    ShortFirst,        
}
