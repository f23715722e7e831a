/*
 * Lists the kinds of operation on additional info; NoOperationType comes first, so it is the zero
 * default.
 */
#region Using Directives

#endregion

namespace Cake.Indexer.AdditionalInfoInverseIndexer
{
    public enum AdditionalInfoOperationType
    {
        NoOperationType,
        Assignment,
        Sum,
        Substraction,
        Multiplication,
        Division,
        BeforeConcatenation,
        AfterConcatenation,
        MultipleAssignment,
        Propagation
    }
}
