using System.Data;

namespace Cake.DomainReuser.BLL
{
    public partial class PatternsDataSet
    {
        /// <summary>
        /// The relationship sub-position kinds a relationship side of the new-rule wizard offers.
        /// </summary>
        public class RSHPSubPositionKindsDataTable : DataTable
        {
            public RSHPSubPositionKindsDataTable()
                : base("RSHPSubPositionKinds")
            {
            }
        }

        /// <summary>
        /// A slot kind (role) a relationship side of the new-rule wizard takes.
        /// </summary>
        public class PatternSLOTKindsRow : DataRow
        {
            internal PatternSLOTKindsRow(DataRowBuilder builder)
                : base(builder)
            {
            }
        }
    }
}
