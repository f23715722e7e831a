namespace Quarinor.Bll
{
    public partial class RequirementRepository
    {
        /// <summary>
        /// Drops the saved quality of a block's requirements, so that they are assessed again.
        /// </summary>
        internal int ClearQualityOfBlock(int blockId)
        {
            return _database.Execute("UPDATE IrqaRequisite SET xml = NULL, QualityDate = NULL, QualityId = NULL, QualityValue = NULL WHERE IrqaBlock = @p0", blockId);
        }
    }
}
