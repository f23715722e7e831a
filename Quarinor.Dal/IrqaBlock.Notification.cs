namespace Quarinor.Dal
{
    public partial class IrqaBlock
    {
        public partial class IrqaBlockRow
        {
            /// <summary>
            /// True when the block asks for the custom (batch) quality report.
            /// </summary>
            public bool IsCustomReportNotification()
            {
                return !IsCustomReportNotificationNull() && CustomReportNotification;
            }
        }
    }
}
