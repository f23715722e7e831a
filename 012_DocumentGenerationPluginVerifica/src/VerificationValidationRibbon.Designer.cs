namespace Document.Generation.Plugin.VerificationAndValidation
{
    /// <summary>
    /// The ribbon controls that InitializeComponent creates, and the document objects the insert
    /// routines share.
    /// </summary>
    public partial class VerificationValidationRibbon
    {
        internal Microsoft.Office.Tools.Ribbon.RibbonButton VerificationStatusDiagram;
        internal Microsoft.Office.Tools.Ribbon.RibbonMenu menuStatusDiagram;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnRequirementsTreated;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton requirementsConsumedLabor;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnConsumedTime;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnExpendedFounds;
        internal Microsoft.Office.Tools.Ribbon.RibbonMenu mnuProject;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton VerificationProject;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton VerificationProjectName;
        internal Microsoft.Office.Tools.Ribbon.RibbonMenu menuVerificationDocument;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton VerificationDocument;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton VerificationDocumentName;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton VerificationDetailsList;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton VerificationMatrix;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnValidationStatusDiagram;
        internal Microsoft.Office.Tools.Ribbon.RibbonMenu menu3;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton ValidationRequTreated;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton ValidationTotalConsumedLabor;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton ValidationTotalConsumedTime;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton ValidationTotalExpendedFounds;
        internal Microsoft.Office.Tools.Ribbon.RibbonMenu menu1;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnValidationProjectId;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnValidationProjectName;
        internal Microsoft.Office.Tools.Ribbon.RibbonMenu menu2;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnValidationDocumentId;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnValidationDocumentName;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnValidationDetailsList;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnValidationView;

        /// <summary>
        /// The VSTO view of the active document while an insert runs.
        /// </summary>
        private Microsoft.Office.Tools.Word.Document vstoDocument;

        /// <summary>
        /// The placeholder control most recently created by an insert routine.
        /// </summary>
        private Microsoft.Office.Tools.Word.RichTextContentControl deletableControl;
    }
}
