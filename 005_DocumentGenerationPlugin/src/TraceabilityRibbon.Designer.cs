using Microsoft.Office.Core;
using Microsoft.Office.Tools.Ribbon;

namespace Document.Generation.Plugin
{
    /// <summary>
    /// The ribbon controls that InitializeComponent creates, and the VSTO document the insert
    /// routines share.
    /// </summary>
    public partial class TraceabilityRibbon
    {
        internal RibbonMenu menuProject;
        internal RibbonButton btnProjectName;
        internal RibbonButton button2;
        internal RibbonButton btnProjectImage;
        internal RibbonButton btnProjectCharts;
        internal RibbonButton btnProjectName2;
        internal RibbonButton btnProjectDescription;
        internal RibbonButton button3;
        internal RibbonMenu menu4;
        internal RibbonMenu menu5;
        internal RibbonButton btnProjectNumberOfTraces;
        internal RibbonButton btnProjectNumberOfTracesConsistent;
        internal RibbonButton btnProjectNumberOfInconsistentTraces;
        internal RibbonButton btnProjectPercentConsistency;
        internal RibbonMenu menu6;
        internal RibbonButton btnProjectNumberOfWorkproducts;
        internal RibbonButton btnProjectNumberOfWorkproductsDistinctTraced;
        internal RibbonButton btnProjectNumberOfWorkproductsDistinctNotTraced;
        internal RibbonButton btnProjectPercentTraceability;
        internal RibbonButton btnProjectIterator;
        internal RibbonButton btnProjectOthers;
        internal RibbonMenu menu1;
        internal RibbonButton btnModuleName;
        internal RibbonButton btnModuleDescription;
        internal RibbonButton btnTraces;
        internal RibbonMenu mnModule;
        internal RibbonButton btnModuleDetailsProject;
        internal RibbonButton btnModuleDetailsServer;
        internal RibbonButton btnModuleDetailsTotalItems;
        internal RibbonButton btnModuleOthers;
        internal RibbonButton btnModuleChart;
        internal RibbonButton btnModuleName2;
        internal RibbonButton btnModuleDescription2;
        internal RibbonButton btnModuleTraces2;
        internal RibbonMenu menu3;
        internal RibbonMenu menu7;
        internal RibbonButton btnModuleSourceServer;
        internal RibbonButton btnModuleSourceProject;
        internal RibbonButton btnModuleSourceDocument;
        internal RibbonButton btnModuleTotalSourceItem;
        internal RibbonMenu menu8;
        internal RibbonButton brnModuleTargetServer;
        internal RibbonButton btnModuleTargetProject;
        internal RibbonButton btnModuleTargetDocument;
        internal RibbonButton BtnModuleTotalTargetItems;
        internal RibbonButton btnModule;
        internal RibbonButton btnModuleOthers2;
        internal RibbonMenu menu2;
        internal RibbonButton btnState;
        internal RibbonButton btnStateDescription;
        internal RibbonButton btnRelationshipKind;
        internal RibbonButton btnOther;
        internal RibbonButton btnChart;
        internal RibbonButton btnTraceMatrix;
        internal RibbonButton button4;
        internal RibbonButton btnRelationshipKind2;
        internal RibbonButton btnTraceDescription;
        internal RibbonButton btnState2;
        internal RibbonButton btnStateDescription2;
        internal RibbonMenu menu9;
        internal RibbonMenu menu10;
        internal RibbonButton btnSourceID;
        internal RibbonButton btnSourceName;
        internal RibbonButton btnSourceIsTextual;
        internal RibbonButton btnSourceCreationDate;
        internal RibbonButton btnSourceModificationDate;
        internal RibbonButton btnSourceAuthor;
        internal RibbonMenu menu11;
        internal RibbonButton btnTargetId;
        internal RibbonButton btnTargetName;
        internal RibbonButton btnTargetIsTextual;
        internal RibbonButton btnTargetCreationDate;
        internal RibbonButton btnTargetModificationDate;
        internal RibbonButton btnTargetAuthor;
        internal RibbonButton btnTraceMatrix2;
        internal RibbonButton traceIterator;
        internal RibbonButton btnTraceOthers2;
        internal RibbonButton btnProjectChart2;
        internal RibbonButton btnModuleChart2;
        internal RibbonButton btnTracesChart2;
        internal RibbonButton btnLog;

        /// <summary>
        /// The VSTO view of the active document while an insert runs.
        /// </summary>
        private Microsoft.Office.Tools.Word.Document vstoDocument;
    }
}
