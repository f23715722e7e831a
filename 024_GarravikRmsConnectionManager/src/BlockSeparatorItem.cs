/*
 * Marks where the aggregated blocks start in a connection's block list, as a node that cannot take
 * focus and has no live block.
 */
using Cake.Utilities;
using Quarinor.Bll;
using Quarinor.Dal;
using Garravik.RmsConnectionManager.My.Resources;

namespace Garravik.RmsConnectionManager
{
    public class BlockSeparatorItem : BlockItem
    {
        internal BlockSeparatorItem(ProjectConnectionItem parent) : base(parent, null)
        {
            myFocusable = false;
            Id = "-1";
            Name = "Aggregations";
            // Without a connection row the fixed caption stays. Otherwise the caption becomes the
            // capitalized aggregated-blocks label for the connection's system type.
            if (parent != null && parent.ConnectionRow != null)
            {
                Cake.Engine.RequirementManagementSystem rms = (Cake.Engine.RequirementManagementSystem)parent.ConnectionRow.ConnectionType;
                Name = string.Format(StringFormatter.GetInstance(), Resources.STRING_CAPITALIZE_FORMAT, RequirementManagementSystemResources.AggregatedBlocks(rms));
            }
        }

        /// <summary>
        /// Left empty, so the separator never looks up a database row.
        /// </summary>
        internal override void UpdateState()
        {
        }
    }
}
