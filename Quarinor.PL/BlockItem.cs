namespace Quarinor.PL
{
    /// <summary>
    /// A block as the windows list it: the id of its row in the quality database, if it has one.
    /// </summary>
    public class BlockItem
    {
        public BlockItem(int? blockRowId)
        {
            BlockRowId = blockRowId;
        }

        public int? BlockRowId { get; }
    }
}
