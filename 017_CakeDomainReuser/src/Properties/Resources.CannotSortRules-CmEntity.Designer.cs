namespace Cake.DomainReuser.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Resources {
        
        public static string CANNOT_SORT_RULES {
            get {
                return ResourceManager.GetString("CANNOT_SORT_RULES", resourceCulture);
            }
        }
        
        public static string CANNOT_SORT_SEMANTICS {
            get {
                return ResourceManager.GetString("CANNOT_SORT_SEMANTICS", resourceCulture);
            }
        }
        
        public static string CANNOT_SORT_SEXCEPTIONS {
            get {
                return ResourceManager.GetString("CANNOT_SORT_SEXCEPTIONS", resourceCulture);
            }
        }
        
        public static string CANNOT_SORT_SUBDOMAINS {
            get {
                return ResourceManager.GetString("CANNOT_SORT_SUBDOMAINS", resourceCulture);
            }
        }
        
        public static string CANNOT_SORT_SUBSTITUTES {
            get {
                return ResourceManager.GetString("CANNOT_SORT_SUBSTITUTES", resourceCulture);
            }
        }
        
        public static string CANNOT_SORT_SUGGESTION {
            get {
                return ResourceManager.GetString("CANNOT_SORT_SUGGESTION", resourceCulture);
            }
        }
        
        public static string CANNOT_SORT_TAGGINGRULES {
            get {
                return ResourceManager.GetString("CANNOT_SORT_TAGGINGRULES", resourceCulture);
            }
        }
        
        public static string CANNOT_SORT_TERM_TAGS {
            get {
                return ResourceManager.GetString("CANNOT_SORT_TERM_TAGS", resourceCulture);
            }
        }
        
        public static string CANNOT_SORT_TERMS {
            get {
                return ResourceManager.GetString("CANNOT_SORT_TERMS", resourceCulture);
            }
        }
        
        public static string CANNOT_SORT_TOP_TERMS {
            get {
                return ResourceManager.GetString("CANNOT_SORT_TOP_TERMS", resourceCulture);
            }
        }
        
        public static string CANNOT_SORT_USERS {
            get {
                return ResourceManager.GetString("CANNOT_SORT_USERS", resourceCulture);
            }
        }
        
        public static string CANNOT_TOKENIZE_TEXT {
            get {
                return ResourceManager.GetString("CANNOT_TOKENIZE_TEXT", resourceCulture);
            }
        }
        
        public static string CANNOT_UNASSIGN_1_TERM {
            get {
                return ResourceManager.GetString("CANNOT_UNASSIGN_1_TERM", resourceCulture);
            }
        }
        
        public static string CANNOT_UNASSIGN_N_TERMS_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_UNASSIGN_N_TERMS_FORMAT", resourceCulture);
            }
        }
        
        public static string CANNOT_UNSELECT_COLUMN {
            get {
                return ResourceManager.GetString("CANNOT_UNSELECT_COLUMN", resourceCulture);
            }
        }
        
        public static string CANNOT_UPDATE_1_ELEMENT_DUE_TO_LIBRARY_PROTECTION {
            get {
                return ResourceManager.GetString("CANNOT_UPDATE_1_ELEMENT_DUE_TO_LIBRARY_PROTECTION", resourceCulture);
            }
        }
        
        public static string CANNOT_UPDATE_N_ELEMENTS_DUE_TO_LIBRARY_PROTECTION_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_UPDATE_N_ELEMENTS_DUE_TO_LIBRARY_PROTECTION_FORMAT", resourceCulture);
            }
        }
        
        public static string CANNOT_UPDATE_TERM_SEMANTICS {
            get {
                return ResourceManager.GetString("CANNOT_UPDATE_TERM_SEMANTICS", resourceCulture);
            }
        }
        
        public static string CANNOT_UPDATE_TERM_TERM_TAGS {
            get {
                return ResourceManager.GetString("CANNOT_UPDATE_TERM_TERM_TAGS", resourceCulture);
            }
        }
        
        public static string CANNOT_VALIDATE_SYNTAXIS {
            get {
                return ResourceManager.GetString("CANNOT_VALIDATE_SYNTAXIS", resourceCulture);
            }
        }
        
        public static string CANNOT_VALIDATE_USER {
            get {
                return ResourceManager.GetString("CANNOT_VALIDATE_USER", resourceCulture);
            }
        }
        
        public static string CANNOT_VIEW_EXPRESSION_DESCRIPTION {
            get {
                return ResourceManager.GetString("CANNOT_VIEW_EXPRESSION_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string CANNOT_VIEW_LOG {
            get {
                return ResourceManager.GetString("CANNOT_VIEW_LOG", resourceCulture);
            }
        }
        
        public static string CF_Active {
            get {
                return ResourceManager.GetString("CF_Active", resourceCulture);
            }
        }
        
        public static string CF_DELETE_1_OK {
            get {
                return ResourceManager.GetString("CF_DELETE_1_OK", resourceCulture);
            }
        }
        
        public static string CF_DELETE_1_QUESTION_FORMAT {
            get {
                return ResourceManager.GetString("CF_DELETE_1_QUESTION_FORMAT", resourceCulture);
            }
        }
        
        public static string CF_DELETE_N_OK_FORMAT {
            get {
                return ResourceManager.GetString("CF_DELETE_N_OK_FORMAT", resourceCulture);
            }
        }
        
        public static string CF_DELETE_N_QUESTION_FORMAT {
            get {
                return ResourceManager.GetString("CF_DELETE_N_QUESTION_FORMAT", resourceCulture);
            }
        }
        
        public static string CF_Deletions {
            get {
                return ResourceManager.GetString("CF_Deletions", resourceCulture);
            }
        }
        
        public static string CF_Deserialization {
            get {
                return ResourceManager.GetString("CF_Deserialization", resourceCulture);
            }
        }
        
        public static string CF_DIALOG_CONFIRMED_BUT_NO_ITEMS {
            get {
                return ResourceManager.GetString("CF_DIALOG_CONFIRMED_BUT_NO_ITEMS", resourceCulture);
            }
        }
        
        public static string CF_ElementsCreation {
            get {
                return ResourceManager.GetString("CF_ElementsCreation", resourceCulture);
            }
        }
        
        public static string CF_EngineCleared {
            get {
                return ResourceManager.GetString("CF_EngineCleared", resourceCulture);
            }
        }
        
        public static string CF_EngineCreation {
            get {
                return ResourceManager.GetString("CF_EngineCreation", resourceCulture);
            }
        }
        
        public static string CF_EngineLoading {
            get {
                return ResourceManager.GetString("CF_EngineLoading", resourceCulture);
            }
        }
        
        public static string CF_Error {
            get {
                return ResourceManager.GetString("CF_Error", resourceCulture);
            }
        }
        
        public static string CF_FEDERATED_ONTOLOGIES_WINDOW_TITLE {
            get {
                return ResourceManager.GetString("CF_FEDERATED_ONTOLOGIES_WINDOW_TITLE", resourceCulture);
            }
        }
        
        public static string CF_FEDERATED_ONTOLOGY_WINDOW_CURRENT_AND_FEDERATED_ONTOLOGIES {
            get {
                return ResourceManager.GetString("CF_FEDERATED_ONTOLOGY_WINDOW_CURRENT_AND_FEDERATED_ONTOLOGIES", resourceCulture);
            }
        }
        
        public static string CF_FEDERATED_ONTOLOGY_WINDOW_GROUPBOX {
            get {
                return ResourceManager.GetString("CF_FEDERATED_ONTOLOGY_WINDOW_GROUPBOX", resourceCulture);
            }
        }
        
        public static string CF_FEDERATED_ONTOLOGY_WINDOW_ONLY_CURRENT_ONTOLOGY {
            get {
                return ResourceManager.GetString("CF_FEDERATED_ONTOLOGY_WINDOW_ONLY_CURRENT_ONTOLOGY", resourceCulture);
            }
        }
        
        public static string CF_FEDERATED_ONTOLOGY_WINDOW_SUMMARY {
            get {
                return ResourceManager.GetString("CF_FEDERATED_ONTOLOGY_WINDOW_SUMMARY", resourceCulture);
            }
        }
        
        public static string CF_Groupbox_Changes {
            get {
                return ResourceManager.GetString("CF_Groupbox_Changes", resourceCulture);
            }
        }
        
        public static string CF_Groupbox_FederatedOntologies {
            get {
                return ResourceManager.GetString("CF_Groupbox_FederatedOntologies", resourceCulture);
            }
        }
        
        public static string CF_Groupbox_Main {
            get {
                return ResourceManager.GetString("CF_Groupbox_Main", resourceCulture);
            }
        }
        
        public static string CF_Insertions {
            get {
                return ResourceManager.GetString("CF_Insertions", resourceCulture);
            }
        }
        
        public static string CF_Modifications {
            get {
                return ResourceManager.GetString("CF_Modifications", resourceCulture);
            }
        }
        
        public static string CF_NO_ITEMS_AFTER_DESERIALIZATION {
            get {
                return ResourceManager.GetString("CF_NO_ITEMS_AFTER_DESERIALIZATION", resourceCulture);
            }
        }
        
        public static string CF_NO_ITEMS_AFTER_SERIALIZATION {
            get {
                return ResourceManager.GetString("CF_NO_ITEMS_AFTER_SERIALIZATION", resourceCulture);
            }
        }
        
        public static string CF_NotActive {
            get {
                return ResourceManager.GetString("CF_NotActive", resourceCulture);
            }
        }
        
        public static string CF_REPORT_WINDOW_TITLE {
            get {
                return ResourceManager.GetString("CF_REPORT_WINDOW_TITLE", resourceCulture);
            }
        }
        
        public static string CF_SavingCurrentOntology {
            get {
                return ResourceManager.GetString("CF_SavingCurrentOntology", resourceCulture);
            }
        }
        
        public static string CHANGE_NOTVALUE_TYPE_FOR_STRING_TYPE {
            get {
                return ResourceManager.GetString("CHANGE_NOTVALUE_TYPE_FOR_STRING_TYPE", resourceCulture);
            }
        }
        
        public static string CHANGE_ORDER {
            get {
                return ResourceManager.GetString("CHANGE_ORDER", resourceCulture);
            }
        }
        
        public static string CHANGE_SEMANTIC_SELECTED_TERMS {
            get {
                return ResourceManager.GetString("CHANGE_SEMANTIC_SELECTED_TERMS", resourceCulture);
            }
        }
        
        public static string CHANGE_SEMANTICS_TERMS {
            get {
                return ResourceManager.GetString("CHANGE_SEMANTICS_TERMS", resourceCulture);
            }
        }
        
        public static string CHANGE_TERM_NAME_QUESTION_FORMAT {
            get {
                return ResourceManager.GetString("CHANGE_TERM_NAME_QUESTION_FORMAT", resourceCulture);
            }
        }
        
        public static string CHANGE_TERM_NAME_VARIABILITY_QUESTION_FORMAT {
            get {
                return ResourceManager.GetString("CHANGE_TERM_NAME_VARIABILITY_QUESTION_FORMAT", resourceCulture);
            }
        }
        
        public static string CHANGE_TERM_TAGS_TERMS {
            get {
                return ResourceManager.GetString("CHANGE_TERM_TAGS_TERMS", resourceCulture);
            }
        }
        
        public static string CHANGE_TYPE {
            get {
                return ResourceManager.GetString("CHANGE_TYPE", resourceCulture);
            }
        }
        
        public static string CHANGES_ARE_FROZEN_DUE_TO_LOADED_KNOWLEDGE_INTERFACES {
            get {
                return ResourceManager.GetString("CHANGES_ARE_FROZEN_DUE_TO_LOADED_KNOWLEDGE_INTERFACES", resourceCulture);
            }
        }
        
        public static string Changes_engine_intro {
            get {
                return ResourceManager.GetString("Changes_engine_intro", resourceCulture);
            }
        }
        
        public static string CHANGES_SAVED_OK {
            get {
                return ResourceManager.GetString("CHANGES_SAVED_OK", resourceCulture);
            }
        }
        
        public static string ChangesCouldNotBeShown_UnexpectedException {
            get {
                return ResourceManager.GetString("ChangesCouldNotBeShown_UnexpectedException", resourceCulture);
            }
        }
        
        public static string ChangesSaved {
            get {
                return ResourceManager.GetString("ChangesSaved", resourceCulture);
            }
        }
        
        public static string CHANGESWINDOWTITLE {
            get {
                return ResourceManager.GetString("CHANGESWINDOWTITLE", resourceCulture);
            }
        }
        
        public static string ChangeTerm {
            get {
                return ResourceManager.GetString("ChangeTerm", resourceCulture);
            }
        }
        
        public static string CHECK_INTEGRITY {
            get {
                return ResourceManager.GetString("CHECK_INTEGRITY", resourceCulture);
            }
        }
        
        public static string CHECK_INTEGRITY_CHECKING_LOOPS_COUNTER_FORMAT {
            get {
                return ResourceManager.GetString("CHECK_INTEGRITY_CHECKING_LOOPS_COUNTER_FORMAT", resourceCulture);
            }
        }
        
        public static string CHECK_INTEGRITY_CHECKING_LOOPS_FORMAT {
            get {
                return ResourceManager.GetString("CHECK_INTEGRITY_CHECKING_LOOPS_FORMAT", resourceCulture);
            }
        }
        
        public static string CHECK_INTEGRITY_CONTAINS_A_SUBPATTERN_NOT_INDEXABLE_WITH_HIGHER_WEIGHT_FORMAT {
            get {
                return ResourceManager.GetString("CHECK_INTEGRITY_CONTAINS_A_SUBPATTERN_NOT_INDEXABLE_WITH_HIGHER_WEIGHT_FORMAT", resourceCulture);
            }
        }
        
        public static string CHECK_INTEGRITY_CONTAINS_A_SUBPATTERN_WITH_HIGHER_WEIGHT_FORMAT {
            get {
                return ResourceManager.GetString("CHECK_INTEGRITY_CONTAINS_A_SUBPATTERN_WITH_HIGHER_WEIGHT_FORMAT", resourceCulture);
            }
        }
        
        public static string CHECK_INTEGRITY_INFERENCE_RULE_FOUND_INSTEAD_FORMAT {
            get {
                return ResourceManager.GetString("CHECK_INTEGRITY_INFERENCE_RULE_FOUND_INSTEAD_FORMAT", resourceCulture);
            }
        }
        
        public static string CHECK_INTEGRITY_INFERENCE_RULE_NOT_FOUND_FORMAT {
            get {
                return ResourceManager.GetString("CHECK_INTEGRITY_INFERENCE_RULE_NOT_FOUND_FORMAT", resourceCulture);
            }
        }
        
        public static string CHECK_INTEGRITY_OTHER_EXAMPLES_ERROR_FORMAT {
            get {
                return ResourceManager.GetString("CHECK_INTEGRITY_OTHER_EXAMPLES_ERROR_FORMAT", resourceCulture);
            }
        }
        
        public static string CHECK_INTEGRITY_PROCESS {
            get {
                return ResourceManager.GetString("CHECK_INTEGRITY_PROCESS", resourceCulture);
            }
        }
        
        public static string CheckBox_Cluster {
            get {
                return ResourceManager.GetString("CheckBox_Cluster", resourceCulture);
            }
        }
        
        public static string CheckBox_Enabled {
            get {
                return ResourceManager.GetString("CheckBox_Enabled", resourceCulture);
            }
        }
        
        public static string CheckBox_EqualsTo {
            get {
                return ResourceManager.GetString("CheckBox_EqualsTo", resourceCulture);
            }
        }
        
        public static string CheckBox_Flag {
            get {
                return ResourceManager.GetString("CheckBox_Flag", resourceCulture);
            }
        }
        
        public static string CheckBox_GreaterThan {
            get {
                return ResourceManager.GetString("CheckBox_GreaterThan", resourceCulture);
            }
        }
        
        public static string CheckBox_HasExamples {
            get {
                return ResourceManager.GetString("CheckBox_HasExamples", resourceCulture);
            }
        }
        
        public static string CheckBox_HasRSHPs {
            get {
                return ResourceManager.GetString("CheckBox_HasRSHPs", resourceCulture);
            }
        }
        
        public static string CheckBox_Indexable {
            get {
                return ResourceManager.GetString("CheckBox_Indexable", resourceCulture);
            }
        }
        
        public static string CheckBox_LowerThan {
            get {
                return ResourceManager.GetString("CheckBox_LowerThan", resourceCulture);
            }
        }
        
        public static string CheckBox_OnlyClusterAndTermTagRestrictions {
            get {
                return ResourceManager.GetString("CheckBox_OnlyClusterAndTermTagRestrictions", resourceCulture);
            }
        }
        
        public static string CheckBox_Pattern {
            get {
                return ResourceManager.GetString("CheckBox_Pattern", resourceCulture);
            }
        }
        
        public static string CheckBox_RelationShip {
            get {
                return ResourceManager.GetString("CheckBox_RelationShip", resourceCulture);
            }
        }
        
        public static string CheckBox_Revised {
            get {
                return ResourceManager.GetString("CheckBox_Revised", resourceCulture);
            }
        }
        
        public static string CheckBox_Summary {
            get {
                return ResourceManager.GetString("CheckBox_Summary", resourceCulture);
            }
        }
        
        public static string CheckBox_Term {
            get {
                return ResourceManager.GetString("CheckBox_Term", resourceCulture);
            }
        }
        
        public static string CheckBox_TermTag {
            get {
                return ResourceManager.GetString("CheckBox_TermTag", resourceCulture);
            }
        }
        
        public static string CheckBox_Text {
            get {
                return ResourceManager.GetString("CheckBox_Text", resourceCulture);
            }
        }
        
        public static string CheckBox_UsedAsSubpattern {
            get {
                return ResourceManager.GetString("CheckBox_UsedAsSubpattern", resourceCulture);
            }
        }
        
        public static string CHECKING_PREREQUISITES {
            get {
                return ResourceManager.GetString("CHECKING_PREREQUISITES", resourceCulture);
            }
        }
        
        public static string CHECKING_SOLR_CLUSTERS_INDEX {
            get {
                return ResourceManager.GetString("CHECKING_SOLR_CLUSTERS_INDEX", resourceCulture);
            }
        }
        
        public static string CHECKING_SOLR_CONNECTION {
            get {
                return ResourceManager.GetString("CHECKING_SOLR_CONNECTION", resourceCulture);
            }
        }
        
        public static string CHECKING_SOLR_PATTERNS_INDEX {
            get {
                return ResourceManager.GetString("CHECKING_SOLR_PATTERNS_INDEX", resourceCulture);
            }
        }
        
        public static string ChildrenTermsPunishmentMessage {
            get {
                return ResourceManager.GetString("ChildrenTermsPunishmentMessage", resourceCulture);
            }
        }
        
        public static string ClarifierRules {
            get {
                return ResourceManager.GetString("ClarifierRules", resourceCulture);
            }
        }
        
        public static string CLASSIFICATION_CODE_DELETIONS_FINISHED_KO {
            get {
                return ResourceManager.GetString("CLASSIFICATION_CODE_DELETIONS_FINISHED_KO", resourceCulture);
            }
        }
        
        public static string CLASSIFICATION_CODE_DELETIONS_FINISHED_OK {
            get {
                return ResourceManager.GetString("CLASSIFICATION_CODE_DELETIONS_FINISHED_OK", resourceCulture);
            }
        }
        
        public static string ClassifierRubik {
            get {
                return ResourceManager.GetString("ClassifierRubik", resourceCulture);
            }
        }
        
        public static string CLEAR_ALL_CLASSIFICATION_CODES_QUESTION {
            get {
                return ResourceManager.GetString("CLEAR_ALL_CLASSIFICATION_CODES_QUESTION", resourceCulture);
            }
        }
        
        public static string CloseButtonText {
            get {
                return ResourceManager.GetString("CloseButtonText", resourceCulture);
            }
        }
        
        public static string Cluster {
            get {
                return ResourceManager.GetString("Cluster", resourceCulture);
            }
        }
        
        public static string CLUSTER_ALREADY_EXISTS {
            get {
                return ResourceManager.GetString("CLUSTER_ALREADY_EXISTS", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap cluster16x16 {
            get {
                object obj = ResourceManager.GetObject("cluster16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string Clusters {
            get {
                return ResourceManager.GetString("Clusters", resourceCulture);
            }
        }
        
        public static string CLUSTERS_LABEL {
            get {
                return ResourceManager.GetString("CLUSTERS_LABEL", resourceCulture);
            }
        }
        
        public static string CLUSTERS_NUMBER_FORMAT {
            get {
                return ResourceManager.GetString("CLUSTERS_NUMBER_FORMAT", resourceCulture);
            }
        }
        
        public static string ClusterSelector {
            get {
                return ResourceManager.GetString("ClusterSelector", resourceCulture);
            }
        }
        
        public static string ClusterValue {
            get {
                return ResourceManager.GetString("ClusterValue", resourceCulture);
            }
        }
        
        public static string ClusterValueDate {
            get {
                return ResourceManager.GetString("ClusterValueDate", resourceCulture);
            }
        }
        
        public static string CLUSTERWITHTERMS {
            get {
                return ResourceManager.GetString("CLUSTERWITHTERMS", resourceCulture);
            }
        }
        
        public static string CM_1_ADDED {
            get {
                return ResourceManager.GetString("CM_1_ADDED", resourceCulture);
            }
        }
        
        public static string CM_1_MODIFIED {
            get {
                return ResourceManager.GetString("CM_1_MODIFIED", resourceCulture);
            }
        }
        
        public static string CM_1_REMOVED {
            get {
                return ResourceManager.GetString("CM_1_REMOVED", resourceCulture);
            }
        }
        
        public static string CM_AND_WITH_WHITESPACE {
            get {
                return ResourceManager.GetString("CM_AND_WITH_WHITESPACE", resourceCulture);
            }
        }
        
        public static string CM_CANNOT_COPY {
            get {
                return ResourceManager.GetString("CM_CANNOT_COPY", resourceCulture);
            }
        }
        
        public static string CM_CANNOT_COPY_DUE_TO_CHANGES_ON_ENGINE {
            get {
                return ResourceManager.GetString("CM_CANNOT_COPY_DUE_TO_CHANGES_ON_ENGINE", resourceCulture);
            }
        }
        
        public static string CM_CANNOT_CREATE_BASELINE {
            get {
                return ResourceManager.GetString("CM_CANNOT_CREATE_BASELINE", resourceCulture);
            }
        }
        
        public static string CM_CANNOT_CREATE_BASELINE_DUE_TO_CHANGES_ON_ENGINE {
            get {
                return ResourceManager.GetString("CM_CANNOT_CREATE_BASELINE_DUE_TO_CHANGES_ON_ENGINE", resourceCulture);
            }
        }
        
        public static string CM_CANNOT_DELETE_LIBRARY_DUE_TO_CHANGES_ON_ENGINE {
            get {
                return ResourceManager.GetString("CM_CANNOT_DELETE_LIBRARY_DUE_TO_CHANGES_ON_ENGINE", resourceCulture);
            }
        }
        
        public static string CM_CANNOT_DELETE_QUALITYCERTIFICATE_DUE_TO_CHANGES_ON_ENGINE {
            get {
                return ResourceManager.GetString("CM_CANNOT_DELETE_QUALITYCERTIFICATE_DUE_TO_CHANGES_ON_ENGINE", resourceCulture);
            }
        }
        
        public static string CM_CANNOT_IMPORT_LIBRARY_BECAUSE_NO_LIBDEF_WAS_FOUND {
            get {
                return ResourceManager.GetString("CM_CANNOT_IMPORT_LIBRARY_BECAUSE_NO_LIBDEF_WAS_FOUND", resourceCulture);
            }
        }
        
        public static string CM_CANNOT_IMPORT_LIBRARY_DUE_TO_CHANGES_ON_ENGINE {
            get {
                return ResourceManager.GetString("CM_CANNOT_IMPORT_LIBRARY_DUE_TO_CHANGES_ON_ENGINE", resourceCulture);
            }
        }
        
        public static string CM_CANNOT_MERGE {
            get {
                return ResourceManager.GetString("CM_CANNOT_MERGE", resourceCulture);
            }
        }
        
        public static string CM_CANNOT_MERGE_DUE_TO_CHANGES_ON_ENGINE {
            get {
                return ResourceManager.GetString("CM_CANNOT_MERGE_DUE_TO_CHANGES_ON_ENGINE", resourceCulture);
            }
        }
        
        public static string CM_CANNOT_REVERT_TO_BASELINE {
            get {
                return ResourceManager.GetString("CM_CANNOT_REVERT_TO_BASELINE", resourceCulture);
            }
        }
        
        public static string CM_CANNOT_REVERT_TO_BASELINE_DUE_TO_CHANGES_ON_ENGINE {
            get {
                return ResourceManager.GetString("CM_CANNOT_REVERT_TO_BASELINE_DUE_TO_CHANGES_ON_ENGINE", resourceCulture);
            }
        }
        
        public static string CM_CANNOT_SENDTOVALIDATE_DUE_TO_CHANGES_ON_ENGINE {
            get {
                return ResourceManager.GetString("CM_CANNOT_SENDTOVALIDATE_DUE_TO_CHANGES_ON_ENGINE", resourceCulture);
            }
        }
        
        public static string CM_COPY_ERROR {
            get {
                return ResourceManager.GetString("CM_COPY_ERROR", resourceCulture);
            }
        }
        
        public static string CM_COPY_ERROR_FORMAT {
            get {
                return ResourceManager.GetString("CM_COPY_ERROR_FORMAT", resourceCulture);
            }
        }
        
        public static string CM_COPY_OK {
            get {
                return ResourceManager.GetString("CM_COPY_OK", resourceCulture);
            }
        }
        
        public static string CM_CREATE_BASELINE_ERROR_FORMAT {
            get {
                return ResourceManager.GetString("CM_CREATE_BASELINE_ERROR_FORMAT", resourceCulture);
            }
        }
        
        public static string CM_CREATE_BASELINE_METRICS_TIMER_FORMAT {
            get {
                return ResourceManager.GetString("CM_CREATE_BASELINE_METRICS_TIMER_FORMAT", resourceCulture);
            }
        }
        
        public static string CM_CREATE_BASELINE_OK_FORMAT {
            get {
                return ResourceManager.GetString("CM_CREATE_BASELINE_OK_FORMAT", resourceCulture);
            }
        }
        
        public static string CM_DASHBOARD_CHANGES_SINCE_BASELINE {
            get {
                return ResourceManager.GetString("CM_DASHBOARD_CHANGES_SINCE_BASELINE", resourceCulture);
            }
        }
        
        public static string CM_DASHBOARD_WINDOW_TITLE {
            get {
                return ResourceManager.GetString("CM_DASHBOARD_WINDOW_TITLE", resourceCulture);
            }
        }
        
        public static string CM_DASHBOARD_WINDOW_TITLE_ONTOLOGY {
            get {
                return ResourceManager.GetString("CM_DASHBOARD_WINDOW_TITLE_ONTOLOGY", resourceCulture);
            }
        }
        
        public static string CM_DELETE_KNOWLEDGE_INTERFACE_CONFIRMATION {
            get {
                return ResourceManager.GetString("CM_DELETE_KNOWLEDGE_INTERFACE_CONFIRMATION", resourceCulture);
            }
        }
        
        public static string CM_DELETE_LIBRARY_CONFIRMATION {
            get {
                return ResourceManager.GetString("CM_DELETE_LIBRARY_CONFIRMATION", resourceCulture);
            }
        }
        
        public static string CM_DELETE_QUALITYCERTIFICATE_CONFIRMATION {
            get {
                return ResourceManager.GetString("CM_DELETE_QUALITYCERTIFICATE_CONFIRMATION", resourceCulture);
            }
        }
        
        public static string CM_DIFF_GENERIC_WINDOW_TITLE {
            get {
                return ResourceManager.GetString("CM_DIFF_GENERIC_WINDOW_TITLE", resourceCulture);
            }
        }
        
        public static string CM_DIFF_LessElementsFormat {
            get {
                return ResourceManager.GetString("CM_DIFF_LessElementsFormat", resourceCulture);
            }
        }
        
        public static string CM_DIFF_MoreElementsFormat {
            get {
                return ResourceManager.GetString("CM_DIFF_MoreElementsFormat", resourceCulture);
            }
        }
        
        public static string CM_DIFF_SameNumberOfElements {
            get {
                return ResourceManager.GetString("CM_DIFF_SameNumberOfElements", resourceCulture);
            }
        }
        
        public static string CM_ENTITY_ABCS {
            get {
                return ResourceManager.GetString("CM_ENTITY_ABCS", resourceCulture);
            }
        }
        
        public static string CM_ENTITY_AFFIXES {
            get {
                return ResourceManager.GetString("CM_ENTITY_AFFIXES", resourceCulture);
            }
        }
        
        public static string CM_ENTITY_AIS_INDEXING {
            get {
                return ResourceManager.GetString("CM_ENTITY_AIS_INDEXING", resourceCulture);
            }
        }
        
        public static string CM_ENTITY_AIS_RETRIEVAL {
            get {
                return ResourceManager.GetString("CM_ENTITY_AIS_RETRIEVAL", resourceCulture);
            }
        }
        
        public static string CM_ENTITY_ARTIFACTS {
            get {
                return ResourceManager.GetString("CM_ENTITY_ARTIFACTS", resourceCulture);
            }
        }
        
        public static string CM_ENTITY_ARTIFACTTYPES {
            get {
                return ResourceManager.GetString("CM_ENTITY_ARTIFACTTYPES", resourceCulture);
            }
        }
        
        public static string CM_ENTITY_BIGRAMSTATISTICS {
            get {
                return ResourceManager.GetString("CM_ENTITY_BIGRAMSTATISTICS", resourceCulture);
            }
        }
        
        public static string CM_ENTITY_CHANGES_FORMAT {
            get {
                return ResourceManager.GetString("CM_ENTITY_CHANGES_FORMAT", resourceCulture);
            }
        }
        
        public static string CM_ENTITY_CLARIFIERRULES {
            get {
                return ResourceManager.GetString("CM_ENTITY_CLARIFIERRULES", resourceCulture);
            }
        }
        
        public static string CM_ENTITY_CLASSIFICATIONCLUSTER {
            get {
                return ResourceManager.GetString("CM_ENTITY_CLASSIFICATIONCLUSTER", resourceCulture);
            }
        }
        
        public static string CM_ENTITY_CONTRACTIONS {
            get {
                return ResourceManager.GetString("CM_ENTITY_CONTRACTIONS", resourceCulture);
            }
        }
        
        public static string CM_ENTITY_FORMALIZATIONS {
            get {
                return ResourceManager.GetString("CM_ENTITY_FORMALIZATIONS", resourceCulture);
            }
        }
        
        public static string CM_ENTITY_INDEXERCONFIGURATIONS {
            get {
                return ResourceManager.GetString("CM_ENTITY_INDEXERCONFIGURATIONS", resourceCulture);
            }
        }
        
        public static string CM_ENTITY_LANGUAGES {
            get {
                return ResourceManager.GetString("CM_ENTITY_LANGUAGES", resourceCulture);
            }
        }
        
        public static string CM_ENTITY_LOCUTIONS {
            get {
                return ResourceManager.GetString("CM_ENTITY_LOCUTIONS", resourceCulture);
            }
        }
        
        public static string CM_ENTITY_MCS_DIFFS {
            get {
                return ResourceManager.GetString("CM_ENTITY_MCS_DIFFS", resourceCulture);
            }
        }
        
        public static string CM_ENTITY_METRICS {
            get {
                return ResourceManager.GetString("CM_ENTITY_METRICS", resourceCulture);
            }
        }
        
        public static string CM_ENTITY_NORMALIZATIONRULES {
            get {
                return ResourceManager.GetString("CM_ENTITY_NORMALIZATIONRULES", resourceCulture);
            }
        }
        
        public static string CM_ENTITY_ORGANIZATIONAL_RSHPS {
            get {
                return ResourceManager.GetString("CM_ENTITY_ORGANIZATIONAL_RSHPS", resourceCulture);
            }
        }
        
        public static string CM_ENTITY_OTHER_RSHPS {
            get {
                return ResourceManager.GetString("CM_ENTITY_OTHER_RSHPS", resourceCulture);
            }
        }
        
        public static string CM_ENTITY_PATTERNGROUPS {
            get {
                return ResourceManager.GetString("CM_ENTITY_PATTERNGROUPS", resourceCulture);
            }
        }
    }
}
