using System.Data;

namespace Quarinor.Dal
{
    public partial class IrqaBlock
    {
        public partial class IrqaBlockRow
        {
            /// <summary>
            /// Name of the metric baseline the block's metrics were first taken from; the quality schema keeps none.
            /// </summary>
            public string NullableOriginalMetricBaselineName => Value<string>("OriginalMetricBaselineName");

            /// <summary>
            /// Whether the block's quality is saved in the requirements tool; kept with the row (the quality schema has no column for it).
            /// </summary>
            public bool? NullableSaveQualityInRMS
            {
                get { return Value<bool?>("SaveQualityInRMS"); }
                set
                {
                    if (!Table.Columns.Contains("SaveQualityInRMS"))
                    {
                        Table.Columns.Add(new DataColumn("SaveQualityInRMS", typeof(bool)) { AllowDBNull = true });
                    }
                    this["SaveQualityInRMS"] = (object)value ?? System.DBNull.Value;
                }
            }

            private T Value<T>(string column)
            {
                return Table.Columns.Contains(column) && !IsNull(column) ? (T)this[column] : default(T);
            }
        }
    }
}
