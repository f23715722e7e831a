namespace Cake.DomainReuser.Properties {
    public partial class Resources {

        public static string DeleteSearchEngine {
            get {
                return ResourceManager.GetString("DeleteSearchEngine", resourceCulture);
            }
        }
        
        public static string DeleteTermTag {
            get {
                return ResourceManager.GetString("DeleteTermTag", resourceCulture);
            }
        }
        
        public static string DELETING_ELEMENTS_PROGRESS_FORMAT {
            get {
                return ResourceManager.GetString("DELETING_ELEMENTS_PROGRESS_FORMAT", resourceCulture);
            }
        }

        public static string DELETING_INFERENCE_RULES_FORMAT {
            get {
                return ResourceManager.GetString("DELETING_INFERENCE_RULES_FORMAT", resourceCulture);
            }
        }

        public static string DELETING_MYSQL_FORMALIZATION {
            get {
                return ResourceManager.GetString("DELETING_MYSQL_FORMALIZATION", resourceCulture);
            }
        }
        
        public static string DELETING_PREVIOUS_FREQUENCIES {
            get {
                return ResourceManager.GetString("DELETING_PREVIOUS_FREQUENCIES", resourceCulture);
            }
        }

        public static string DELETING_SOLR_INDEXES {
            get {
                return ResourceManager.GetString("DELETING_SOLR_INDEXES", resourceCulture);
            }
        }

        public static string DELETING_SOLR_ONTOLOGY {
            get {
                return ResourceManager.GetString("DELETING_SOLR_ONTOLOGY", resourceCulture);
            }
        }
        
        public static string DELETING_TERMS_PROGRESS_FORMAT {
            get {
                return ResourceManager.GetString("DELETING_TERMS_PROGRESS_FORMAT", resourceCulture);
            }
        }
        
        public static string Details {
            get {
                return ResourceManager.GetString("Details", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap dictionary {
            get {
                object obj = ResourceManager.GetObject("dictionary", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string DIFF_NO_URI {
            get {
                return ResourceManager.GetString("DIFF_NO_URI", resourceCulture);
            }
        }
        
        public static string DIFF_URI_NOT_ACCESSIBLE_FORMAT {
            get {
                return ResourceManager.GetString("DIFF_URI_NOT_ACCESSIBLE_FORMAT", resourceCulture);
            }
        }
        
        public static string DIFFS_BETWEEN_TWO_ELEMENTS {
            get {
                return ResourceManager.GetString("DIFFS_BETWEEN_TWO_ELEMENTS", resourceCulture);
            }
        }
        
        public static string DIRECTORY_FOLDER_EMPTY {
            get {
                return ResourceManager.GetString("DIRECTORY_FOLDER_EMPTY", resourceCulture);
            }
        }
        
        public static string DIRECTORY_FOLDER_INCORRECT {
            get {
                return ResourceManager.GetString("DIRECTORY_FOLDER_INCORRECT", resourceCulture);
            }
        }

        public static string DIRECTORY_NOT_EXISTS {
            get {
                return ResourceManager.GetString("DIRECTORY_NOT_EXISTS", resourceCulture);
            }
        }
        
        public static string DiscartChanges {
            get {
                return ResourceManager.GetString("DiscartChanges", resourceCulture);
            }
        }

        
        public static string Discriminant {
            get {
                return ResourceManager.GetString("Discriminant", resourceCulture);
            }
        }
        
        public static string DOCUMENT_DETAILS_SEARCH_MENU_ITEM {
            get {
                return ResourceManager.GetString("DOCUMENT_DETAILS_SEARCH_MENU_ITEM", resourceCulture);
            }
        }
        
        public static string DOCUMENT_DETAILS_TITLE {
            get {
                return ResourceManager.GetString("DOCUMENT_DETAILS_TITLE", resourceCulture);
            }
        }
        
        public static string Documentation {
            get {
                return ResourceManager.GetString("Documentation", resourceCulture);
            }
        }
        
        public static string DOCUMENTS_FORMAT {
            get {
                return ResourceManager.GetString("DOCUMENTS_FORMAT", resourceCulture);
            }
        }
        
        public static string DOCUMENTS_OUT_OF_FORMAT {
            get {
                return ResourceManager.GetString("DOCUMENTS_OUT_OF_FORMAT", resourceCulture);
            }
        }
        
        public static string DOMAIN {
            get {
                return ResourceManager.GetString("DOMAIN", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap Down_16x16 {
            get {
                object obj = ResourceManager.GetObject("Down_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Down_16x161 {
            get {
                object obj = ResourceManager.GetObject("Down_16x161", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Duplicate {
            get {
                object obj = ResourceManager.GetObject("Duplicate", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string DUPLICATE_ABC_OK {
            get {
                return ResourceManager.GetString("DUPLICATE_ABC_OK", resourceCulture);
            }
        }
        
        public static string DUPLICATE_ABC_OK_NEEDS_MORE_FINE_TUNING {
            get {
                return ResourceManager.GetString("DUPLICATE_ABC_OK_NEEDS_MORE_FINE_TUNING", resourceCulture);
            }
        }
        
        public static string DUPLICATE_ABC_QUESTION {
            get {
                return ResourceManager.GetString("DUPLICATE_ABC_QUESTION", resourceCulture);
            }
        }
        
        public static string DUPLICATE_AFFIX_OK {
            get {
                return ResourceManager.GetString("DUPLICATE_AFFIX_OK", resourceCulture);
            }
        }
        
        public static string DUPLICATE_AFFIX_OK_NEEDS_MORE_FINE_TUNING {
            get {
                return ResourceManager.GetString("DUPLICATE_AFFIX_OK_NEEDS_MORE_FINE_TUNING", resourceCulture);
            }
        }
        
        public static string DUPLICATE_AFFIXES_QUESTION {
            get {
                return ResourceManager.GetString("DUPLICATE_AFFIXES_QUESTION", resourceCulture);
            }
        }
        
        public static string DUPLICATE_BIGRAM_OK {
            get {
                return ResourceManager.GetString("DUPLICATE_BIGRAM_OK", resourceCulture);
            }
        }
        
        public static string DUPLICATE_BIGRAM_OK_NEEDS_MORE_FINE_TUNING {
            get {
                return ResourceManager.GetString("DUPLICATE_BIGRAM_OK_NEEDS_MORE_FINE_TUNING", resourceCulture);
            }
        }
        
        public static string DUPLICATE_BIGRAM_QUESTION {
            get {
                return ResourceManager.GetString("DUPLICATE_BIGRAM_QUESTION", resourceCulture);
            }
        }
        
        public static string DUPLICATE_CLUSTER_OK_NEEDS_MORE_FINE_TUNING {
            get {
                return ResourceManager.GetString("DUPLICATE_CLUSTER_OK_NEEDS_MORE_FINE_TUNING", resourceCulture);
            }
        }
        
        public static string DUPLICATE_CLUSTER_QUESTION {
            get {
                return ResourceManager.GetString("DUPLICATE_CLUSTER_QUESTION", resourceCulture);
            }
        }
        
        public static string DUPLICATE_INFERENCE_RULE_GROUP_OK_NEEDS_MORE_FINE_TUNING {
            get {
                return ResourceManager.GetString("DUPLICATE_INFERENCE_RULE_GROUP_OK_NEEDS_MORE_FINE_TUNING", resourceCulture);
            }
        }
        
        public static string DUPLICATE_INFERENCE_RULE_GROUP_Q {
            get {
                return ResourceManager.GetString("DUPLICATE_INFERENCE_RULE_GROUP_Q", resourceCulture);
            }
        }
        
        public static string DUPLICATE_INFERENCE_RULE_OK_NEEDS_MORE_FINE_TUNING {
            get {
                return ResourceManager.GetString("DUPLICATE_INFERENCE_RULE_OK_NEEDS_MORE_FINE_TUNING", resourceCulture);
            }
        }
        
        public static string DUPLICATE_INFERENCE_RULE_QUESTION {
            get {
                return ResourceManager.GetString("DUPLICATE_INFERENCE_RULE_QUESTION", resourceCulture);
            }
        }
        
        public static string DUPLICATE_LOCUTION_QUESTION {
            get {
                return ResourceManager.GetString("DUPLICATE_LOCUTION_QUESTION", resourceCulture);
            }
        }
        
        public static string DUPLICATE_LOCUTIONN_OK_NEEDS_MORE_FINE_TUNING {
            get {
                return ResourceManager.GetString("DUPLICATE_LOCUTIONN_OK_NEEDS_MORE_FINE_TUNING", resourceCulture);
            }
        }
        
        public static string DUPLICATE_METAPROPERTY_OK_NEEDS_MORE_FINE_TUNING {
            get {
                return ResourceManager.GetString("DUPLICATE_METAPROPERTY_OK_NEEDS_MORE_FINE_TUNING", resourceCulture);
            }
        }
        
        public static string DUPLICATE_METAPROPERTY_QUESTION {
            get {
                return ResourceManager.GetString("DUPLICATE_METAPROPERTY_QUESTION", resourceCulture);
            }
        }
        
        public static string DUPLICATE_PATTERN_QUESTION {
            get {
                return ResourceManager.GetString("DUPLICATE_PATTERN_QUESTION", resourceCulture);
            }
        }
        
        public static string DUPLICATE_QUALIFICATION_OK_NEEDS_MORE_FINE_TUNING {
            get {
                return ResourceManager.GetString("DUPLICATE_QUALIFICATION_OK_NEEDS_MORE_FINE_TUNING", resourceCulture);
            }
        }
        
        public static string DUPLICATE_QUALIFICATION_QUESTION {
            get {
                return ResourceManager.GetString("DUPLICATE_QUALIFICATION_QUESTION", resourceCulture);
            }
        }
        
        public static string DUPLICATE_ROLE_OK_NEEDS_MORE_FINE_TUNING {
            get {
                return ResourceManager.GetString("DUPLICATE_ROLE_OK_NEEDS_MORE_FINE_TUNING", resourceCulture);
            }
        }
        
        public static string DUPLICATE_ROLE_QUESTION {
            get {
                return ResourceManager.GetString("DUPLICATE_ROLE_QUESTION", resourceCulture);
            }
        }
        
        public static string DUPLICATE_RULE_OK_NEEDS_MORE_FINE_TUNING {
            get {
                return ResourceManager.GetString("DUPLICATE_RULE_OK_NEEDS_MORE_FINE_TUNING", resourceCulture);
            }
        }
        
        public static string DUPLICATE_RULE_QUESTION {
            get {
                return ResourceManager.GetString("DUPLICATE_RULE_QUESTION", resourceCulture);
            }
        }
        
        public static string DUPLICATE_SEMANTIC_OK {
            get {
                return ResourceManager.GetString("DUPLICATE_SEMANTIC_OK", resourceCulture);
            }
        }
        
        public static string DUPLICATE_SEMANTIC_OK_NEEDS_MORE_FINE_TUNING {
            get {
                return ResourceManager.GetString("DUPLICATE_SEMANTIC_OK_NEEDS_MORE_FINE_TUNING", resourceCulture);
            }
        }
        
        public static string DUPLICATE_SEMANTIC_QUESTION {
            get {
                return ResourceManager.GetString("DUPLICATE_SEMANTIC_QUESTION", resourceCulture);
            }
        }



        public static string DUPLICATE_STEMMING_RULE_OK_NEEDS_MORE_FINE_TUNING {
            get {
                return ResourceManager.GetString("DUPLICATE_STEMMING_RULE_OK_NEEDS_MORE_FINE_TUNING", resourceCulture);
            }
        }
        
        public static string DUPLICATE_STEMMING_RULE_QUESTION {
            get {
                return ResourceManager.GetString("DUPLICATE_STEMMING_RULE_QUESTION", resourceCulture);
            }
        }
        
        public static string DUPLICATE_SUBDOMAIN_OK_NEEDS_MORE_FINE_TUNING {
            get {
                return ResourceManager.GetString("DUPLICATE_SUBDOMAIN_OK_NEEDS_MORE_FINE_TUNING", resourceCulture);
            }
        }
        
        public static string DUPLICATE_SUBDOMAIN_QUESTION {
            get {
                return ResourceManager.GetString("DUPLICATE_SUBDOMAIN_QUESTION", resourceCulture);
            }
        }
        
        public static string DUPLICATE_SUBSTITUTE_OK {
            get {
                return ResourceManager.GetString("DUPLICATE_SUBSTITUTE_OK", resourceCulture);
            }
        }


        public static string DUPLICATE_SUBSTITUTE_OK_NEEDS_MORE_FINE_TUNING {
            get {
                return ResourceManager.GetString("DUPLICATE_SUBSTITUTE_OK_NEEDS_MORE_FINE_TUNING", resourceCulture);
            }
        }
        
        public static string DUPLICATE_SUBSTITUTES_QUESTION {
            get {
                return ResourceManager.GetString("DUPLICATE_SUBSTITUTES_QUESTION", resourceCulture);
            }
        }
        
        public static string DUPLICATE_SUGGESTION {
            get {
                return ResourceManager.GetString("DUPLICATE_SUGGESTION", resourceCulture);
            }
        }
        
        public static string DUPLICATE_SUGGESTION_QUESTION {
            get {
                return ResourceManager.GetString("DUPLICATE_SUGGESTION_QUESTION", resourceCulture);
            }
        }
        
        public static string DUPLICATE_TAGGING_RULE_ELEMENT_QUESTION {
            get {
                return ResourceManager.GetString("DUPLICATE_TAGGING_RULE_ELEMENT_QUESTION", resourceCulture);
            }
        }
        
        public static string DUPLICATE_TAGGING_RULE_OK {
            get {
                return ResourceManager.GetString("DUPLICATE_TAGGING_RULE_OK", resourceCulture);
            }
        }
        
        public static string DUPLICATE_TAGGING_RULE_OK_NEEDS_MORE_FINE_TUNING {
            get {
                return ResourceManager.GetString("DUPLICATE_TAGGING_RULE_OK_NEEDS_MORE_FINE_TUNING", resourceCulture);
            }
        }
        
        public static string DUPLICATE_TAGGING_RULE_QUESTION {
            get {
                return ResourceManager.GetString("DUPLICATE_TAGGING_RULE_QUESTION", resourceCulture);
            }
        }
        
        public static string DUPLICATE_TERM_OK_NEEDS_MORE_FINE_TUNING {
            get {
                return ResourceManager.GetString("DUPLICATE_TERM_OK_NEEDS_MORE_FINE_TUNING", resourceCulture);
            }
        }
        
        public static string DUPLICATE_TERM_QUESTION {
            get {
                return ResourceManager.GetString("DUPLICATE_TERM_QUESTION", resourceCulture);
            }
        }
        
        public static string DUPLICATE_TERM_TAG_OK {
            get {
                return ResourceManager.GetString("DUPLICATE_TERM_TAG_OK", resourceCulture);
            }
        }
        
        public static string DUPLICATE_TERM_TAG_OK_NEEDS_MORE_FINE_TUNING {
            get {
                return ResourceManager.GetString("DUPLICATE_TERM_TAG_OK_NEEDS_MORE_FINE_TUNING", resourceCulture);
            }
        }
        
        public static string DUPLICATE_TERM_TAG_QUESTION {
            get {
                return ResourceManager.GetString("DUPLICATE_TERM_TAG_QUESTION", resourceCulture);
            }
        }
        
        public static string DuplicateTermTag {
            get {
                return ResourceManager.GetString("DuplicateTermTag", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap Edit {
            get {
                object obj = ResourceManager.GetObject("Edit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string EDIT_TERM_SIMILAR_TERMS_CONFIRMATION_QUESTION_FORMAT {
            get {
                return ResourceManager.GetString("EDIT_TERM_SIMILAR_TERMS_CONFIRMATION_QUESTION_FORMAT", resourceCulture);
            }
        }

        public static string EditAffixesError {
            get {
                return ResourceManager.GetString("EditAffixesError", resourceCulture);
            }
        }
        
        public static string EDITING_TERM_CANNOT_BE_LEFT_BLANK {
            get {
                return ResourceManager.GetString("EDITING_TERM_CANNOT_BE_LEFT_BLANK", resourceCulture);
            }
        }
        
        public static string EditMetaproperty {
            get {
                return ResourceManager.GetString("EditMetaproperty", resourceCulture);
            }
        }

        public static string EditMyself {
            get {
                return ResourceManager.GetString("EditMyself", resourceCulture);
            }
        }
        
        public static string EditTermTag {
            get {
                return ResourceManager.GetString("EditTermTag", resourceCulture);
            }
        }
        
        public static string ELAPSED_TIME_FORMAT {
            get {
                return ResourceManager.GetString("ELAPSED_TIME_FORMAT", resourceCulture);
            }
        }
        
        public static string ELEMENTS_GROUPBOX_HEADER {
            get {
                return ResourceManager.GetString("ELEMENTS_GROUPBOX_HEADER", resourceCulture);
            }
        }
        
        public static string Ellipsis {
            get {
                return ResourceManager.GetString("Ellipsis", resourceCulture);
            }
        }
        
        public static System.Drawing.Icon email_notifications32 {
            get {
                object obj = ResourceManager.GetObject("email_notifications32", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        public static string Empty {
            get {
                return ResourceManager.GetString("Empty", resourceCulture);
            }
        }

        public static string ENABLED {
            get {
                return ResourceManager.GetString("ENABLED", resourceCulture);
            }
        }
        
        public static string ENGINE_COPIED_OK {
            get {
                return ResourceManager.GetString("ENGINE_COPIED_OK", resourceCulture);
            }
        }
        
        public static string ENGLISHDESCRIPTIONLABEL {
            get {
                return ResourceManager.GetString("ENGLISHDESCRIPTIONLABEL", resourceCulture);
            }
        }
        
        public static string EnglishLanguage {
            get {
                return ResourceManager.GetString("EnglishLanguage", resourceCulture);
            }
        }
        
        public static string EnlacesMinimosSLOTs {
            get {
                return ResourceManager.GetString("EnlacesMinimosSLOTs", resourceCulture);
            }
        }
        
        public static string ENVIRONMENTS {
            get {
                return ResourceManager.GetString("ENVIRONMENTS", resourceCulture);
            }
        }
        
        public static string EqualsThan {
            get {
                return ResourceManager.GetString("EqualsThan", resourceCulture);
            }
        }
        
        public static string ERROR_CHANGING_VALIDATIONSYSTEM_MSG {
            get {
                return ResourceManager.GetString("ERROR_CHANGING_VALIDATIONSYSTEM_MSG", resourceCulture);
            }
        }
        
        public static string ERROR_DELETE_THESAURUS_ROOT_RELATIONSHIP_TRANSITIVE {
            get {
                return ResourceManager.GetString("ERROR_DELETE_THESAURUS_ROOT_RELATIONSHIP_TRANSITIVE", resourceCulture);
            }
        }
        
        public static string ERROR_EXIST_TERM {
            get {
                return ResourceManager.GetString("ERROR_EXIST_TERM", resourceCulture);
            }
        }
        
        public static string ERROR_GETTING_METRICS {
            get {
                return ResourceManager.GetString("ERROR_GETTING_METRICS", resourceCulture);
            }
        }
        
        public static string ERROR_IMPORTING_CLUSTERS {
            get {
                return ResourceManager.GetString("ERROR_IMPORTING_CLUSTERS", resourceCulture);
            }
        }
        
        public static string ERROR_LOADING_RSHP_SEMANTIC_FORMAT {
            get {
                return ResourceManager.GetString("ERROR_LOADING_RSHP_SEMANTIC_FORMAT", resourceCulture);
            }
        }
        
        public static string ERROR_LOADING_RSHP_VERB_SIDE_FORMAT {
            get {
                return ResourceManager.GetString("ERROR_LOADING_RSHP_VERB_SIDE_FORMAT", resourceCulture);
            }
        }
        
        public static string ERROR_MESSAGE_VALIDATE_CARDINALITY_MAX_MIN {
            get {
                return ResourceManager.GetString("ERROR_MESSAGE_VALIDATE_CARDINALITY_MAX_MIN", resourceCulture);
            }
        }
        
        public static string ERROR_MESSAGE_VALIDATE_CARDINALITY_MIN_MAX {
            get {
                return ResourceManager.GetString("ERROR_MESSAGE_VALIDATE_CARDINALITY_MIN_MAX", resourceCulture);
            }
        }
        
        public static string ERROR_MESSAGE_VALIDATE_MAX_CARDINALITY {
            get {
                return ResourceManager.GetString("ERROR_MESSAGE_VALIDATE_MAX_CARDINALITY", resourceCulture);
            }
        }
        
        public static string ERROR_MESSAGE_VALIDATE_MIN_CARDINALITY {
            get {
                return ResourceManager.GetString("ERROR_MESSAGE_VALIDATE_MIN_CARDINALITY", resourceCulture);
            }
        }
        
        public static string ERROR_REPEAT_CLASIFICATIONCODE_TERM {
            get {
                return ResourceManager.GetString("ERROR_REPEAT_CLASIFICATIONCODE_TERM", resourceCulture);
            }
        }
        
        public static string ERROR_RESOLVED {
            get {
                return ResourceManager.GetString("ERROR_RESOLVED", resourceCulture);
            }
        }
        
        public static string ERROR_RESOLVED_FAIL {
            get {
                return ResourceManager.GetString("ERROR_RESOLVED_FAIL", resourceCulture);
            }
        }
        
        public static string ERROR_ROOT_CHILDREN_NOT_IN_ROOT_BECAUSE_NOT_CHILDREN {
            get {
                return ResourceManager.GetString("ERROR_ROOT_CHILDREN_NOT_IN_ROOT_BECAUSE_NOT_CHILDREN", resourceCulture);
            }
        }
        
        public static string ERROR_SAVE_ENGINE_SHOW_ACCURATE_LOG_CHANGES {
            get {
                return ResourceManager.GetString("ERROR_SAVE_ENGINE_SHOW_ACCURATE_LOG_CHANGES", resourceCulture);
            }
        }
        
        public static string ERROR_SAVE_IN_DATABASE {
            get {
                return ResourceManager.GetString("ERROR_SAVE_IN_DATABASE", resourceCulture);
            }
        }
        
        public static string ERROR_WHILE_INDEXING_WEIGHT_PROBLEM_FORMAT {
            get {
                return ResourceManager.GetString("ERROR_WHILE_INDEXING_WEIGHT_PROBLEM_FORMAT", resourceCulture);
            }
        }
        
        public static string ERROR_WHILE_INDEXING_WEIGHT_PROBLEM_IN_GROUPS_FORMAT {
            get {
                return ResourceManager.GetString("ERROR_WHILE_INDEXING_WEIGHT_PROBLEM_IN_GROUPS_FORMAT", resourceCulture);
            }
        }
        
        public static string ErrorAddPatternSlotSubstitutes {
            get {
                return ResourceManager.GetString("ErrorAddPatternSlotSubstitutes", resourceCulture);
            }
        }
        
        public static string ErrorEntitiesFormatWhenDeleting {
            get {
                return ResourceManager.GetString("ErrorEntitiesFormatWhenDeleting", resourceCulture);
            }
        }
        
        public static string ErrorMessageDataLost {
            get {
                return ResourceManager.GetString("ErrorMessageDataLost", resourceCulture);
            }
        }
        
        public static string ErrorOpenOntology {
            get {
                return ResourceManager.GetString("ErrorOpenOntology", resourceCulture);
            }
        }
        
        public static string ErrorPositionSlot {
            get {
                return ResourceManager.GetString("ErrorPositionSlot", resourceCulture);
            }
        }
        
        public static string ErrorPositionSlot_0 {
            get {
                return ResourceManager.GetString("ErrorPositionSlot_0", resourceCulture);
            }
        }
        
        public static string ErrorSeparator {
            get {
                return ResourceManager.GetString("ErrorSeparator", resourceCulture);
            }
        }
        
        public static string EXAMPLE_PATTERN_DUPLICATE {
            get {
                return ResourceManager.GetString("EXAMPLE_PATTERN_DUPLICATE", resourceCulture);
            }
        }
        
        public static string EXCEL_RALSAREN_DIFF_REPORTSUCCES {
            get {
                return ResourceManager.GetString("EXCEL_RALSAREN_DIFF_REPORTSUCCES", resourceCulture);
            }
        }
        
        public static string EXCEL_IMPORT_ACC_CHECK_QUESTION {
            get {
                return ResourceManager.GetString("EXCEL_IMPORT_ACC_CHECK_QUESTION", resourceCulture);
            }
        }
        
        public static string EXCELFILEDIALOGFILTER {
            get {
                return ResourceManager.GetString("EXCELFILEDIALOGFILTER", resourceCulture);
            }
        }
        
        public static string EXCLUDE_1_PATTERN_FROM_GROUP_OK {
            get {
                return ResourceManager.GetString("EXCLUDE_1_PATTERN_FROM_GROUP_OK", resourceCulture);
            }
        }
        
        public static string EXCLUDE_1_PATTERN_FROM_GROUP_QUESTION {
            get {
                return ResourceManager.GetString("EXCLUDE_1_PATTERN_FROM_GROUP_QUESTION", resourceCulture);
            }
        }
        
        public static string EXCLUDE_N_PATTERNS_FROM_GROUP_OK_FORMAT {
            get {
                return ResourceManager.GetString("EXCLUDE_N_PATTERNS_FROM_GROUP_OK_FORMAT", resourceCulture);
            }
        }
        
        public static string EXCLUDE_N_PATTERNS_FROM_GROUP_QUESTION_FORMAT {
            get {
                return ResourceManager.GetString("EXCLUDE_N_PATTERNS_FROM_GROUP_QUESTION_FORMAT", resourceCulture);
            }
        }
        
        public static string Exists {
            get {
                return ResourceManager.GetString("Exists", resourceCulture);
            }
        }
        
        public static string Expand {
            get {
                return ResourceManager.GetString("Expand", resourceCulture);
            }
        }
        
        public static string EXPAND_WARNING {
            get {
                return ResourceManager.GetString("EXPAND_WARNING", resourceCulture);
            }
        }
        
        public static string ExpandAll {
            get {
                return ResourceManager.GetString("ExpandAll", resourceCulture);
            }
        }
        
        public static string ExpandAllFilterView {
            get {
                return ResourceManager.GetString("ExpandAllFilterView", resourceCulture);
            }
        }
        
        public static string ExpandAllTermTag {
            get {
                return ResourceManager.GetString("ExpandAllTermTag", resourceCulture);
            }
        }
        
        public static string ExpandFilterOnWorkingArea {
            get {
                return ResourceManager.GetString("ExpandFilterOnWorkingArea", resourceCulture);
            }
        }
        
        public static string EXPORT_ENVIRONMENTS_OK_FORMAT {
            get {
                return ResourceManager.GetString("EXPORT_ENVIRONMENTS_OK_FORMAT", resourceCulture);
            }
        }
        
        public static string EXPORT_INDEXING_CONFIGURATIONS_OK_FORMAT {
            get {
                return ResourceManager.GetString("EXPORT_INDEXING_CONFIGURATIONS_OK_FORMAT", resourceCulture);
            }
        }
        
        public static string EXPORT_PROCESS {
            get {
                return ResourceManager.GetString("EXPORT_PROCESS", resourceCulture);
            }
        }
        
        public static string EXPORT_PROCESS_ACTIVE {
            get {
                return ResourceManager.GetString("EXPORT_PROCESS_ACTIVE", resourceCulture);
            }
        }
        
        public static string EXPORT_TERMS_QUESTION_1_TERM {
            get {
                return ResourceManager.GetString("EXPORT_TERMS_QUESTION_1_TERM", resourceCulture);
            }
        }
        
        public static string EXPORT_TERMS_QUESTION_N_TERMS_FORMAT {
            get {
                return ResourceManager.GetString("EXPORT_TERMS_QUESTION_N_TERMS_FORMAT", resourceCulture);
            }
        }
        
        public static string ExportClustersOfTermsQuestion {
            get {
                return ResourceManager.GetString("ExportClustersOfTermsQuestion", resourceCulture);
            }
        }
        
        public static string ExportedClusters {
            get {
                return ResourceManager.GetString("ExportedClusters", resourceCulture);
            }
        }
        
        public static string ExportedTerms {
            get {
                return ResourceManager.GetString("ExportedTerms", resourceCulture);
            }
        }
        
        public static string EXPORTING_TERMS_TO_WORD_ERROR {
            get {
                return ResourceManager.GetString("EXPORTING_TERMS_TO_WORD_ERROR", resourceCulture);
            }
        }
        
        public static string EXPORTING_TERMS_TO_WORD_SUCCESS {
            get {
                return ResourceManager.GetString("EXPORTING_TERMS_TO_WORD_SUCCESS", resourceCulture);
            }
        }
        
        public static string ExportTermsAlsoInClusterHierarchyQuestion {
            get {
                return ResourceManager.GetString("ExportTermsAlsoInClusterHierarchyQuestion", resourceCulture);
            }
        }

        public static string EXTERNAL_CONNECTORS_GROUPBOX {
            get {
                return ResourceManager.GetString("EXTERNAL_CONNECTORS_GROUPBOX", resourceCulture);
            }
        }
        
        public static string ExternalConnectorsNumberLabel {
            get {
                return ResourceManager.GetString("ExternalConnectorsNumberLabel", resourceCulture);
            }
        }
        
        public static string ExternalDesambiguationError {
            get {
                return ResourceManager.GetString("ExternalDesambiguationError", resourceCulture);
            }
        }
        
        public static string Failure {
            get {
                return ResourceManager.GetString("Failure", resourceCulture);
            }
        }
        
        public static string False {
            get {
                return ResourceManager.GetString("False", resourceCulture);
            }
        }
        
        public static string FIELD {
            get {
                return ResourceManager.GetString("FIELD", resourceCulture);
            }
        }
        
        public static string FIELD_CANNOT_BE_EMPTY {
            get {
                return ResourceManager.GetString("FIELD_CANNOT_BE_EMPTY", resourceCulture);
            }
        }
        
        public static string FILE_NOT_EXISTS {
            get {
                return ResourceManager.GetString("FILE_NOT_EXISTS", resourceCulture);
            }
        }
        
        public static string FileExtensionNotValid {
            get {
                return ResourceManager.GetString("FileExtensionNotValid", resourceCulture);
            }
        }
        
        public static string FILTER_ORCAD_FILE {
            get {
                return ResourceManager.GetString("FILTER_ORCAD_FILE", resourceCulture);
            }
        }

        public static string FILTERENABLED {
            get {
                return ResourceManager.GetString("FILTERENABLED", resourceCulture);
            }
        }
        
        public static string FINISH_CHECK_INTEGRITY {
            get {
                return ResourceManager.GetString("FINISH_CHECK_INTEGRITY", resourceCulture);
            }
        }
        
        public static string FINISH_CHECK_INTEGRITY_PROCESS {
            get {
                return ResourceManager.GetString("FINISH_CHECK_INTEGRITY_PROCESS", resourceCulture);
            }
        }
        
        public static string FINISH_EXPORT_PROCESS {
            get {
                return ResourceManager.GetString("FINISH_EXPORT_PROCESS", resourceCulture);
            }
        }
        
        public static string FINISH_EXPORT_PROCESS_ACTIVE {
            get {
                return ResourceManager.GetString("FINISH_EXPORT_PROCESS_ACTIVE", resourceCulture);
            }
        }
        
        public static string FINISH_LOOP_CHECKER_0_LOOPS_FORMAT {
            get {
                return ResourceManager.GetString("FINISH_LOOP_CHECKER_0_LOOPS_FORMAT", resourceCulture);
            }
        }
        
        public static string FIRST_SENTENCE_INDEX {
            get {
                return ResourceManager.GetString("FIRST_SENTENCE_INDEX", resourceCulture);
            }
        }
        
        public static string FIX_DUPLICATE_PATTERNS_PROCESS_NOT_SUCCESS {
            get {
                return ResourceManager.GetString("FIX_DUPLICATE_PATTERNS_PROCESS_NOT_SUCCESS", resourceCulture);
            }
        }
    }
}
