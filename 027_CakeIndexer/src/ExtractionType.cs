/*
 * Codes are explicit: Matched 1, After_Matched 2, Before_Matched 3, unlike listing order.
 */
#region Using Directives

#endregion

namespace Cake.Indexer {
    public enum ExtractionType {
        Before_Matched = 3,
        Matched = 1,
        After_Matched = 2
    }
}
