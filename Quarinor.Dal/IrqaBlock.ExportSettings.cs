namespace Quarinor.Dal
{
    public partial class IrqaBlock
    {
        /// <summary>
        /// The block settings that the grid's CSV export lists: the quality schema keeps no column for them,
        /// so they are known only where the row carries the column (else null, false or empty).
        /// </summary>
        public partial class IrqaBlockRow
        {
            public string CustomIdentifier => Value<string>("CustomIdentifier");

            public bool IsCustomIdentifierNull() => IsColumnNull("CustomIdentifier");

            public string conditionFieldName => Value<string>("conditionFieldName");

            public bool IsconditionFieldNameNull() => IsColumnNull("conditionFieldName");

            public int conditionFieldType => Value<int>("conditionFieldType");

            public bool IsconditionFieldTypeNull() => IsColumnNull("conditionFieldType");

            public string conditionOperator => Value<string>("conditionOperator");

            public bool IsconditionOperatorNull() => IsColumnNull("conditionOperator");

            public string conditionFieldValue => Value<string>("conditionFieldValue");

            public bool IsconditionFieldValueNull() => IsColumnNull("conditionFieldValue");

            public bool SendNotifications => Value<bool>("SendNotifications");

            public bool IsSendNotificationsNull() => IsColumnNull("SendNotifications");

            public string NullableFilterByView => Value<string>("FilterByView");

            public bool IsFilterByViewNull() => IsColumnNull("FilterByView");

            public bool NullableIncludeHeader => Value<bool>("IncludeHeader");

            public bool NullableIncludeDescription => Value<bool>("IncludeDescription");

            public bool NullableShowUserInformation => Value<bool>("ShowUserInformation");

            public bool NullableRebuildRepresentation => Value<bool>("RebuildRepresentation");

            public int? NullableProcessQuality => Value<int?>("processQuality");

            public bool IsprocessQualityNull() => IsColumnNull("processQuality");

            public int? NullableProcessVerification => Value<int?>("processVerification");

            public bool IsprocessVerificationNull() => IsColumnNull("processVerification");

            public int? NullableProcessValidation => Value<int?>("processValidation");

            public bool IsprocessValidationNull() => IsColumnNull("processValidation");

            public bool IsNameNull() => IsNull(TypedTable.NameColumn);

            /// <summary>
            /// The addresses the block's report goes to (the Emails column), or null.
            /// </summary>
            public string GetEmails()
            {
                return Value<string>("Emails");
            }

            /// <summary>
            /// The shared folder the block's report is written to and its domain, user and password (the
            /// SharedFolder... columns); null where the row carries none.
            /// </summary>
            public void GetSharedFolderConfiguration(ref string sharedFolder, ref string domain, ref string user, ref string password)
            {
                sharedFolder = Value<string>("SharedFolder");
                domain = Value<string>("SharedFolderDomain");
                user = Value<string>("SharedFolderUser");
                password = Value<string>("SharedFolderPassword");
            }

            private bool IsColumnNull(string column)
            {
                return !Table.Columns.Contains(column) || IsNull(column);
            }
        }
    }
}
