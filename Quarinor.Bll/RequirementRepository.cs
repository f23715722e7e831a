/*
 * Reads and writes IrqaRequisite rows, the requirements stored per block in the quality database.
 * Rows are found by block id and internal code. EnsureRequirement inserts or refreshes a row from
 * a work product and reads it back, and SaveQuality then writes a computed quality onto that row
 * by its id. The view method resolves each block's project id and block row, then turns the stored
 * rows of the block's work products into RequirementQuality objects.
 */
using Cake.Engine;
using Cake.Indexer;
using Quarinor.Dal;
using Quarinor.Face;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Quarinor.Bll
{
    /// <summary>
    /// Requirements (IrqaRequisite rows) of the blocks and their saved quality.
    /// </summary>
    public partial class RequirementRepository
    {
        /// <summary>
        /// Every requirement query here appends its WHERE clause to this column list.
        /// </summary>
        internal const string SELECT_REQUISITE = "SELECT id, IrqaBlock, internalCode, absoluteNumber, header, text, xml, QualityDate, QualityId, QualityValue, ManualXml, PatternGroup, Pattern, UserName FROM IrqaRequisite";

        private readonly QualityDatabase _database;
        private readonly BlockRepository _blocks;
        private readonly ProjectRepository _projects;

        internal RequirementRepository(QualityDatabase database, BlockRepository blocks, ProjectRepository projects)
        {
            _database = database;
            _blocks = blocks;
            _projects = projects;
        }

        /// <summary>
        /// The requirements of a block; empty for no block.
        /// </summary>
        public IrqaRequisite.IrqaRequisiteDataTable GetRequirementsByBlockId(int? blockId)
        {
            IrqaRequisite.IrqaRequisiteDataTable table = new IrqaRequisite.IrqaRequisiteDataTable();
            // With a null block id no query runs and the new empty table is returned; otherwise
            // rows come ordered by id.
            return blockId.HasValue ? _database.Fill(table, SELECT_REQUISITE + " WHERE IrqaBlock = @p0 ORDER BY id", blockId.Value) : table;
        }

        internal IrqaRequisite.IrqaRequisiteRow GetRequirement(int blockId, string internalCode)
        {
            // Only the first match is returned, or null when the block has no row with that
            // internal code.
            return _database.Fill(new IrqaRequisite.IrqaRequisiteDataTable(), SELECT_REQUISITE + " WHERE IrqaBlock = @p0 AND internalCode = @p1", blockId, internalCode).FirstOrDefault();
        }

        /// <summary>
        /// The row of a work product in its block, added when missing; header and text are kept up to date.
        /// </summary>
        internal IrqaRequisite.IrqaRequisiteRow EnsureRequirement(int blockId, IWorkproductInformation workproduct)
        {
            // Only work products that are IRequirement carry an absolute number; for any other
            // work product null is written.
            string absoluteNumber = (workproduct as IRequirement)?.AbsoluteNumber;
            IrqaRequisite.IrqaRequisiteRow row = GetRequirement(blockId, workproduct.WorkProductInternalCode);
            // Insert when missing, otherwise update by the found row's id; an existing row's
            // header and text are overwritten on every call.
            if (row == null)
            {
                _database.Execute("INSERT INTO IrqaRequisite (IrqaBlock, internalCode, absoluteNumber, header, text) VALUES (@p0, @p1, @p2, @p3, @p4)",
                    blockId, workproduct.WorkProductInternalCode, absoluteNumber, workproduct.Header, workproduct.Description);
            }
            else
            {
                _database.Execute("UPDATE IrqaRequisite SET absoluteNumber = @p0, header = @p1, text = @p2 WHERE id = @p3",
                    absoluteNumber, workproduct.Header, workproduct.Description, row.id);
            }
            // Read back after the write so the caller gets the row with its database id, including
            // that of a newly inserted row.
            return GetRequirement(blockId, workproduct.WorkProductInternalCode);
        }

        /// <summary>
        /// Stores the quality of a requirement's texts.
        /// </summary>
        internal void SaveQuality(int requisiteId, string header, string text, QualityAssessment quality, int? patternGroup, int? pattern, string userName, DateTime qualityDate)
        {
            // A NaN global value is stored as null rather than as NaN; the quality date comes from
            // the caller, not the database.
            _database.Execute("UPDATE IrqaRequisite SET header = @p0, text = @p1, xml = @p2, QualityDate = @p3, QualityId = @p4, QualityValue = @p5, PatternGroup = @p6, Pattern = @p7, UserName = @p8 WHERE id = @p9",
                header, text, quality.Xml, qualityDate, quality.GlobalQualityId,
                Double.IsNaN(quality.GlobalValue) ? (object)null : quality.GlobalValue, patternGroup, pattern, userName, requisiteId);
        }

        /// <summary>
        /// The saved quality of the work products of some blocks. Blocks the quality database
        /// doesn't hold are added to blocksNotFound; work products without a row are named in
        /// workproductsNotFound.
        /// </summary>
        public List<IRequirementQuality> GetQualityRequirementsFromBlockRequirements_CCCView(
            Func<int, int, int?> getMetricPerTypeIdByMetricIdAndTypeId,
            Func<int, QuarinorMetric.QuarinorMetricRow> getMetricPerTypeByMetricPerTypeId,
            Func<double, int, QuarinorMetricRange.QuarinorMetricRangeRow> getMetricRangeRowByAbsoluteValueAndMetricPerTypeId,
            List<IBlock> blocks, IEnumerable<string> attributes,
            ref bool moduleAttributesOk, ref bool moduleAttributesChanged, ref int moduleAttributesObtainedWp,
            ref Indexer indexer, ref CAKERetrieval retrieval, bool calculateMissingQuality,
            QualityCache qualityCache, object progress,
            ref HashSet<IBlock> blocksNotFound, ref StringBuilder workproductsNotFound, bool verbose)
        {
            List<IRequirementQuality> result = new List<IRequirementQuality>();
            // The ref results are reset at the start of every call, so counts from earlier calls
            // are not carried over.
            moduleAttributesOk = true;
            moduleAttributesChanged = false;
            moduleAttributesObtainedWp = 0;
            foreach (IBlock block in blocks)
            {
                // A block is found by its project's id and its Code; when the project has no id,
                // the block counts as not found.
                int? projectId = _projects.GetIdByProject(block.Project);
                IrqaBlock.IrqaBlockRow blockRow = projectId.HasValue
                    ? _database.Fill(new IrqaBlock.IrqaBlockDataTable(), BlockRepository.SELECT_BLOCK + " WHERE IrqaProject = @p0 AND Code = @p1", projectId.Value, block.Code).FirstOrDefault()
                    : null;
                if (blockRow == null)
                {
                    (blocksNotFound = blocksNotFound ?? new HashSet<IBlock>()).Add(block);
                    continue;
                }
                // All rows of the block are read once and then searched in memory for each work
                // product.
                IrqaRequisite.IrqaRequisiteDataTable rows = GetRequirementsByBlockId(blockRow.id);
                foreach (IWorkproductInformation workproduct in block.Workproducts)
                {
                    // Rows with a null internal code never match; among duplicate codes the row
                    // with the lowest id wins, because the rows are ordered by id.
                    IrqaRequisite.IrqaRequisiteRow row = rows.FirstOrDefault(r => !r.IsinternalCodeNull() && r.internalCode == workproduct.WorkProductInternalCode);
                    if (row == null)
                    {
                        (workproductsNotFound = workproductsNotFound ?? new StringBuilder()).AppendLine(workproduct.WorkProductInternalCode);
                        continue;
                    }
                    // Counts only the work products that had a row, across all blocks.
                    moduleAttributesObtainedWp++;
                    result.Add(RequirementQuality.FromRow(row));
                }
            }
            return result;
        }
    }
}
