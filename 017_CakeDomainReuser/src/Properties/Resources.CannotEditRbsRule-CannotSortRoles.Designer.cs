namespace Cake.DomainReuser.Properties {
    public partial class Resources {
        public static string CANNOT_EDIT_RBSRULE {
            get {
                return ResourceManager.GetString("CANNOT_EDIT_RBSRULE", resourceCulture);
            }
        }
        public static string CANNOT_EDIT_RELATIONSHIP {
            get {
                return ResourceManager.GetString("CANNOT_EDIT_RELATIONSHIP", resourceCulture);
            }
        }
        public static string CANNOT_EDIT_ROLE {
            get {
                return ResourceManager.GetString("CANNOT_EDIT_ROLE", resourceCulture);
            }
        }
        public static string CANNOT_EDIT_RULE {
            get {
                return ResourceManager.GetString("CANNOT_EDIT_RULE", resourceCulture);
            }
        }
        public static string CANNOT_EDIT_SEMANTIC {
            get {
                return ResourceManager.GetString("CANNOT_EDIT_SEMANTIC", resourceCulture);
            }
        }
        public static string CANNOT_EDIT_SOME_TERMS_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_EDIT_SOME_TERMS_FORMAT", resourceCulture);
            }
        }
        public static string CANNOT_EDIT_STEMMING_RULE {
            get {
                return ResourceManager.GetString("CANNOT_EDIT_STEMMING_RULE", resourceCulture);
            }
        }
        public static string CANNOT_EDIT_SUBDOMAIN {
            get {
                return ResourceManager.GetString("CANNOT_EDIT_SUBDOMAIN", resourceCulture);
            }
        }
        public static string CANNOT_EDIT_SUBSTITUTE {
            get {
                return ResourceManager.GetString("CANNOT_EDIT_SUBSTITUTE", resourceCulture);
            }
        }
        public static string CANNOT_EDIT_SUBSTITUTES {
            get {
                return ResourceManager.GetString("CANNOT_EDIT_SUBSTITUTES", resourceCulture);
            }
        }
        public static string CANNOT_EDIT_SUGGESTION {
            get {
                return ResourceManager.GetString("CANNOT_EDIT_SUGGESTION", resourceCulture);
            }
        }
        public static string CANNOT_EDIT_TAGGING_RULE {
            get {
                return ResourceManager.GetString("CANNOT_EDIT_TAGGING_RULE", resourceCulture);
            }
        }
        public static string CANNOT_EDIT_TAGGING_RULE_ELEMENT {
            get {
                return ResourceManager.GetString("CANNOT_EDIT_TAGGING_RULE_ELEMENT", resourceCulture);
            }
        }
        public static string CANNOT_EDIT_TERM {
            get {
                return ResourceManager.GetString("CANNOT_EDIT_TERM", resourceCulture);
            }
        }
        public static string CANNOT_EDIT_TERM_TAG {
            get {
                return ResourceManager.GetString("CANNOT_EDIT_TERM_TAG", resourceCulture);
            }
        }
        public static string CANNOT_EDIT_USERS {
            get {
                return ResourceManager.GetString("CANNOT_EDIT_USERS", resourceCulture);
            }
        }
        public static string CANNOT_EXCLUDED_TERM_FROM_THIS_VIEW {
            get {
                return ResourceManager.GetString("CANNOT_EXCLUDED_TERM_FROM_THIS_VIEW", resourceCulture);
            }
        }
        public static string CANNOT_EXPAND_OR_COLLAPSE_SUBBOILERPLATE {
            get {
                return ResourceManager.GetString("CANNOT_EXPAND_OR_COLLAPSE_SUBBOILERPLATE", resourceCulture);
            }
        }
        public static string CANNOT_EXPAND_SUBBOILERPLATE {
            get {
                return ResourceManager.GetString("CANNOT_EXPAND_SUBBOILERPLATE", resourceCulture);
            }
        }
        public static string CANNOT_EXPAND_SUBPATTERN {
            get {
                return ResourceManager.GetString("CANNOT_EXPAND_SUBPATTERN", resourceCulture);
            }
        }
        public static string CANNOT_EXPORT_ENVIRONMENTS_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_EXPORT_ENVIRONMENTS_FORMAT", resourceCulture);
            }
        }
        public static string CANNOT_EXPORT_INDEXING_CONFIGURATIONS_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_EXPORT_INDEXING_CONFIGURATIONS_FORMAT", resourceCulture);
            }
        }
        public static string CANNOT_FILTER_ABCS {
            get {
                return ResourceManager.GetString("CANNOT_FILTER_ABCS", resourceCulture);
            }
        }
        public static string CANNOT_FILTER_AFFIXES {
            get {
                return ResourceManager.GetString("CANNOT_FILTER_AFFIXES", resourceCulture);
            }
        }
        public static string CANNOT_FILTER_BIGRAMSTATISTICS {
            get {
                return ResourceManager.GetString("CANNOT_FILTER_BIGRAMSTATISTICS", resourceCulture);
            }
        }
        public static string CANNOT_FILTER_INFERENCE_RULE_GROUPS {
            get {
                return ResourceManager.GetString("CANNOT_FILTER_INFERENCE_RULE_GROUPS", resourceCulture);
            }
        }
        public static string CANNOT_FILTER_INFERENCE_RULES {
            get {
                return ResourceManager.GetString("CANNOT_FILTER_INFERENCE_RULES", resourceCulture);
            }
        }
        public static string CANNOT_FILTER_LOCUTIONS {
            get {
                return ResourceManager.GetString("CANNOT_FILTER_LOCUTIONS", resourceCulture);
            }
        }
        public static string CANNOT_FILTER_PATTERN_GROUPS {
            get {
                return ResourceManager.GetString("CANNOT_FILTER_PATTERN_GROUPS", resourceCulture);
            }
        }
        public static string CANNOT_FILTER_QUALIFICATIONS {
            get {
                return ResourceManager.GetString("CANNOT_FILTER_QUALIFICATIONS", resourceCulture);
            }
        }
        public static string CANNOT_FILTER_ROLES {
            get {
                return ResourceManager.GetString("CANNOT_FILTER_ROLES", resourceCulture);
            }
        }
        public static string CANNOT_FILTER_RULES {
            get {
                return ResourceManager.GetString("CANNOT_FILTER_RULES", resourceCulture);
            }
        }
        public static string CANNOT_FILTER_SUBDOMAINS {
            get {
                return ResourceManager.GetString("CANNOT_FILTER_SUBDOMAINS", resourceCulture);
            }
        }
        public static string CANNOT_FILTER_SUBSTITUTES {
            get {
                return ResourceManager.GetString("CANNOT_FILTER_SUBSTITUTES", resourceCulture);
            }
        }
        public static string CANNOT_FILTER_SUGGESTIONS {
            get {
                return ResourceManager.GetString("CANNOT_FILTER_SUGGESTIONS", resourceCulture);
            }
        }
        public static string CANNOT_FILTER_TAGGINGRULES {
            get {
                return ResourceManager.GetString("CANNOT_FILTER_TAGGINGRULES", resourceCulture);
            }
        }
        public static string CANNOT_FILTER_TERM_TAGS {
            get {
                return ResourceManager.GetString("CANNOT_FILTER_TERM_TAGS", resourceCulture);
            }
        }
        public static string CANNOT_FILTER_TERMS {
            get {
                return ResourceManager.GetString("CANNOT_FILTER_TERMS", resourceCulture);
            }
        }
        public static string CANNOT_FILTER_USERS {
            get {
                return ResourceManager.GetString("CANNOT_FILTER_USERS", resourceCulture);
            }
        }
        public static string CANNOT_GENERATE_EXPRESSION {
            get {
                return ResourceManager.GetString("CANNOT_GENERATE_EXPRESSION", resourceCulture);
            }
        }
        public static string CANNOT_GENERATE_PHRASES_FROM_FILE {
            get {
                return ResourceManager.GetString("CANNOT_GENERATE_PHRASES_FROM_FILE", resourceCulture);
            }
        }
        public static string CANNOT_GOTO_STEP2 {
            get {
                return ResourceManager.GetString("CANNOT_GOTO_STEP2", resourceCulture);
            }
        }
        public static string CANNOT_GOTO_STEP3 {
            get {
                return ResourceManager.GetString("CANNOT_GOTO_STEP3", resourceCulture);
            }
        }
        public static string CANNOT_GOTO_STEP4 {
            get {
                return ResourceManager.GetString("CANNOT_GOTO_STEP4", resourceCulture);
            }
        }
        public static string CANNOT_GOTO_STEP5 {
            get {
                return ResourceManager.GetString("CANNOT_GOTO_STEP5", resourceCulture);
            }
        }
        public static string CANNOT_GOTO_STEPFINISH {
            get {
                return ResourceManager.GetString("CANNOT_GOTO_STEPFINISH", resourceCulture);
            }
        }
        public static string CANNOT_IMPORT_LIBRARY {
            get {
                return ResourceManager.GetString("CANNOT_IMPORT_LIBRARY", resourceCulture);
            }
        }
        public static string CANNOT_INDEX_FILE {
            get {
                return ResourceManager.GetString("CANNOT_INDEX_FILE", resourceCulture);
            }
        }
        public static string CANNOT_INDEX_SENTENCE {
            get {
                return ResourceManager.GetString("CANNOT_INDEX_SENTENCE", resourceCulture);
            }
        }
        public static string CANNOT_INSERT_ABC {
            get {
                return ResourceManager.GetString("CANNOT_INSERT_ABC", resourceCulture);
            }
        }
        public static string CANNOT_INSERT_AFFIXES {
            get {
                return ResourceManager.GetString("CANNOT_INSERT_AFFIXES", resourceCulture);
            }
        }
        public static string CANNOT_INSERT_BIGRAM {
            get {
                return ResourceManager.GetString("CANNOT_INSERT_BIGRAM", resourceCulture);
            }
        }
        public static string CANNOT_INSERT_CLUSTER {
            get {
                return ResourceManager.GetString("CANNOT_INSERT_CLUSTER", resourceCulture);
            }
        }
        public static string CANNOT_INSERT_ENVIRONMENT {
            get {
                return ResourceManager.GetString("CANNOT_INSERT_ENVIRONMENT", resourceCulture);
            }
        }
        public static string CANNOT_INSERT_EXAMPLE_PATTERN {
            get {
                return ResourceManager.GetString("CANNOT_INSERT_EXAMPLE_PATTERN", resourceCulture);
            }
        }
        public static string CANNOT_INSERT_INFERENCE_RULE_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_INSERT_INFERENCE_RULE_FORMAT", resourceCulture);
            }
        }
        public static string CANNOT_INSERT_INFERENCE_RULE_GROUP_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_INSERT_INFERENCE_RULE_GROUP_FORMAT", resourceCulture);
            }
        }
        public static string CANNOT_INSERT_INFERENCE_RULE_TO_GROUP_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_INSERT_INFERENCE_RULE_TO_GROUP_FORMAT", resourceCulture);
            }
        }
        public static string CANNOT_INSERT_INFERENCE_RULES {
            get {
                return ResourceManager.GetString("CANNOT_INSERT_INFERENCE_RULES", resourceCulture);
            }
        }
        public static string CANNOT_INSERT_LANGUAGE {
            get {
                return ResourceManager.GetString("CANNOT_INSERT_LANGUAGE", resourceCulture);
            }
        }
        public static string CANNOT_INSERT_LOCUTION {
            get {
                return ResourceManager.GetString("CANNOT_INSERT_LOCUTION", resourceCulture);
            }
        }
        public static string CANNOT_INSERT_META {
            get {
                return ResourceManager.GetString("CANNOT_INSERT_META", resourceCulture);
            }
        }
        public static string CANNOT_INSERT_METAPROPERTY {
            get {
                return ResourceManager.GetString("CANNOT_INSERT_METAPROPERTY", resourceCulture);
            }
        }
        public static string CANNOT_INSERT_PATTERN {
            get {
                return ResourceManager.GetString("CANNOT_INSERT_PATTERN", resourceCulture);
            }
        }
        public static string CANNOT_INSERT_POSITION {
            get {
                return ResourceManager.GetString("CANNOT_INSERT_POSITION", resourceCulture);
            }
        }
        public static string CANNOT_INSERT_QUALIFICATION {
            get {
                return ResourceManager.GetString("CANNOT_INSERT_QUALIFICATION", resourceCulture);
            }
        }
        public static string CANNOT_INSERT_RBSGROUP {
            get {
                return ResourceManager.GetString("CANNOT_INSERT_RBSGROUP", resourceCulture);
            }
        }
        public static string CANNOT_INSERT_RBSRULE {
            get {
                return ResourceManager.GetString("CANNOT_INSERT_RBSRULE", resourceCulture);
            }
        }
        public static string CANNOT_INSERT_RELATIONSHIP {
            get {
                return ResourceManager.GetString("CANNOT_INSERT_RELATIONSHIP", resourceCulture);
            }
        }
        public static string CANNOT_INSERT_ROLE {
            get {
                return ResourceManager.GetString("CANNOT_INSERT_ROLE", resourceCulture);
            }
        }
        public static string CANNOT_INSERT_RULE {
            get {
                return ResourceManager.GetString("CANNOT_INSERT_RULE", resourceCulture);
            }
        }
        public static string CANNOT_INSERT_SEMANTIC {
            get {
                return ResourceManager.GetString("CANNOT_INSERT_SEMANTIC", resourceCulture);
            }
        }
        public static string CANNOT_INSERT_SLOT_IN_LIST_OF_SLOTS {
            get {
                return ResourceManager.GetString("CANNOT_INSERT_SLOT_IN_LIST_OF_SLOTS", resourceCulture);
            }
        }
        public static string CANNOT_INSERT_STEMMING_RULE {
            get {
                return ResourceManager.GetString("CANNOT_INSERT_STEMMING_RULE", resourceCulture);
            }
        }
        public static string CANNOT_INSERT_SUBDOMAIN {
            get {
                return ResourceManager.GetString("CANNOT_INSERT_SUBDOMAIN", resourceCulture);
            }
        }
        public static string CANNOT_INSERT_SUBSTITUTE {
            get {
                return ResourceManager.GetString("CANNOT_INSERT_SUBSTITUTE", resourceCulture);
            }
        }
        public static string CANNOT_INSERT_SUBSTITUTE_EXCEPTION {
            get {
                return ResourceManager.GetString("CANNOT_INSERT_SUBSTITUTE_EXCEPTION", resourceCulture);
            }
        }
        public static string CANNOT_INSERT_SUGGESTION {
            get {
                return ResourceManager.GetString("CANNOT_INSERT_SUGGESTION", resourceCulture);
            }
        }
        public static string CANNOT_INSERT_TAGGING_RULE {
            get {
                return ResourceManager.GetString("CANNOT_INSERT_TAGGING_RULE", resourceCulture);
            }
        }
        public static string CANNOT_INSERT_TERM {
            get {
                return ResourceManager.GetString("CANNOT_INSERT_TERM", resourceCulture);
            }
        }
        public static string CANNOT_INSERT_TERM_TAG {
            get {
                return ResourceManager.GetString("CANNOT_INSERT_TERM_TAG", resourceCulture);
            }
        }
        public static string CANNOT_INSERT_USERS {
            get {
                return ResourceManager.GetString("CANNOT_INSERT_USERS", resourceCulture);
            }
        }
        public static string CANNOT_LOAD_ASSEMBLY {
            get {
                return ResourceManager.GetString("CANNOT_LOAD_ASSEMBLY", resourceCulture);
            }
        }
        public static string CANNOT_LOAD_CONFIGURATION {
            get {
                return ResourceManager.GetString("CANNOT_LOAD_CONFIGURATION", resourceCulture);
            }
        }
        public static string CANNOT_LOAD_CONFIGURATION_RETRIEVAL_V5X_DEFAULT_V60_RETRIEVAL_CONFIGURATION_CREATED {
            get {
                return ResourceManager.GetString("CANNOT_LOAD_CONFIGURATION_RETRIEVAL_V5X_DEFAULT_V60_RETRIEVAL_CONFIGURATION_CREATED", resourceCulture);
            }
        }
        public static string CANNOT_LOAD_CONFIGURATION_V5X_DEFAULT_V60_INDEXER_CONFIGURATION_CREATED {
            get {
                return ResourceManager.GetString("CANNOT_LOAD_CONFIGURATION_V5X_DEFAULT_V60_INDEXER_CONFIGURATION_CREATED", resourceCulture);
            }
        }
        public static string CANNOT_LOAD_DOCUMENT_CONTENT_AT_PATH_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_LOAD_DOCUMENT_CONTENT_AT_PATH_FORMAT", resourceCulture);
            }
        }
        public static string CANNOT_LOAD_EXTERNAL_CONNECTOR {
            get {
                return ResourceManager.GetString("CANNOT_LOAD_EXTERNAL_CONNECTOR", resourceCulture);
            }
        }
        public static string CANNOT_MERGE_TERMS_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_MERGE_TERMS_FORMAT", resourceCulture);
            }
        }
        public static string CANNOT_NORMALIZER_TEXT {
            get {
                return ResourceManager.GetString("CANNOT_NORMALIZER_TEXT", resourceCulture);
            }
        }
        public static string CANNOT_OPEN_INFERENCERULE_SELECTOR_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_OPEN_INFERENCERULE_SELECTOR_FORMAT", resourceCulture);
            }
        }
        public static string CANNOT_OPEN_INFERENCERULEGROUP_SELECTOR_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_OPEN_INFERENCERULEGROUP_SELECTOR_FORMAT", resourceCulture);
            }
        }
        public static string CANNOT_OPEN_LOG_FILE_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_OPEN_LOG_FILE_FORMAT", resourceCulture);
            }
        }
        public static string CANNOT_OPEN_PATTERN {
            get {
                return ResourceManager.GetString("CANNOT_OPEN_PATTERN", resourceCulture);
            }
        }
        public static string CANNOT_OPEN_REPORT {
            get {
                return ResourceManager.GetString("CANNOT_OPEN_REPORT", resourceCulture);
            }
        }
        public static string CANNOT_OPEN_SELECTED_INFERENCERULE_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_OPEN_SELECTED_INFERENCERULE_FORMAT", resourceCulture);
            }
        }
        public static string CANNOT_OPEN_SELECTED_PATTERN_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_OPEN_SELECTED_PATTERN_FORMAT", resourceCulture);
            }
        }
        public static string CANNOT_PERFORM_OPERATION_CHECK_LOG_FILE {
            get {
                return ResourceManager.GetString("CANNOT_PERFORM_OPERATION_CHECK_LOG_FILE", resourceCulture);
            }
        }
        public static string CANNOT_RECREATE_INDEXER_CONNECTION_PROBLEM_TRY_AGAIN {
            get {
                return ResourceManager.GetString("CANNOT_RECREATE_INDEXER_CONNECTION_PROBLEM_TRY_AGAIN", resourceCulture);
            }
        }
        public static string CANNOT_RECREATE_INDEXER_CONNECTION_PROBLEM_TRY_AGAIN_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_RECREATE_INDEXER_CONNECTION_PROBLEM_TRY_AGAIN_FORMAT", resourceCulture);
            }
        }
        public static string CANNOT_RECREATE_INDEXER_UNKNOWN_PROBLEM_TRY_AGAIN {
            get {
                return ResourceManager.GetString("CANNOT_RECREATE_INDEXER_UNKNOWN_PROBLEM_TRY_AGAIN", resourceCulture);
            }
        }
        public static string CANNOT_REMOVE_1_INFERENCE_RULE {
            get {
                return ResourceManager.GetString("CANNOT_REMOVE_1_INFERENCE_RULE", resourceCulture);
            }
        }
        public static string CANNOT_REMOVE_N_INFERENCE_RULE_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_REMOVE_N_INFERENCE_RULE_FORMAT", resourceCulture);
            }
        }
        public static string CANNOT_RESULTS_FILTER_INFERENCE_RULES {
            get {
                return ResourceManager.GetString("CANNOT_RESULTS_FILTER_INFERENCE_RULES", resourceCulture);
            }
        }
        public static string CANNOT_RESULTS_FILTER_METAPROPERTIES_NAME {
            get {
                return ResourceManager.GetString("CANNOT_RESULTS_FILTER_METAPROPERTIES_NAME", resourceCulture);
            }
        }
        public static string CANNOT_RESULTS_FILTER_TERM_TAGS {
            get {
                return ResourceManager.GetString("CANNOT_RESULTS_FILTER_TERM_TAGS", resourceCulture);
            }
        }
        public static string CANNOT_RESULTS_FILTER_TERMS {
            get {
                return ResourceManager.GetString("CANNOT_RESULTS_FILTER_TERMS", resourceCulture);
            }
        }
        public static string CANNOT_REVERT_TO_ORIGINAL_SEMANTICS_STATE_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_REVERT_TO_ORIGINAL_SEMANTICS_STATE_FORMAT", resourceCulture);
            }
        }
        public static string CANNOT_REVERT_TO_ORIGINAL_TERM_TAGS_STATE_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_REVERT_TO_ORIGINAL_TERM_TAGS_STATE_FORMAT", resourceCulture);
            }
        }
        public static string CANNOT_SAVE_CHANGES {
            get {
                return ResourceManager.GetString("CANNOT_SAVE_CHANGES", resourceCulture);
            }
        }
        public static string CANNOT_SAVE_CHANGES_ESPECIFIC {
            get {
                return ResourceManager.GetString("CANNOT_SAVE_CHANGES_ESPECIFIC", resourceCulture);
            }
        }
        public static string CANNOT_SAVE_COMPLEX_SUMMARY {
            get {
                return ResourceManager.GetString("CANNOT_SAVE_COMPLEX_SUMMARY", resourceCulture);
            }
        }
        public static string CANNOT_SAVE_WIZARD_IN_PROGRESS_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_SAVE_WIZARD_IN_PROGRESS_FORMAT", resourceCulture);
            }
        }
        public static string CANNOT_SELECT_AFFIX {
            get {
                return ResourceManager.GetString("CANNOT_SELECT_AFFIX", resourceCulture);
            }
        }
        public static string CANNOT_SELECT_ARTIFACT_TYPE {
            get {
                return ResourceManager.GetString("CANNOT_SELECT_ARTIFACT_TYPE", resourceCulture);
            }
        }
        public static string CANNOT_SELECT_COLUMN {
            get {
                return ResourceManager.GetString("CANNOT_SELECT_COLUMN", resourceCulture);
            }
        }
        public static string CANNOT_SELECT_DIRECTORY {
            get {
                return ResourceManager.GetString("CANNOT_SELECT_DIRECTORY", resourceCulture);
            }
        }
        public static string CANNOT_SELECT_FILE {
            get {
                return ResourceManager.GetString("CANNOT_SELECT_FILE", resourceCulture);
            }
        }
        public static string CANNOT_SELECT_INFERENCE_RULE {
            get {
                return ResourceManager.GetString("CANNOT_SELECT_INFERENCE_RULE", resourceCulture);
            }
        }
        public static string CANNOT_SELECT_INFERENCE_RULE_GROUP {
            get {
                return ResourceManager.GetString("CANNOT_SELECT_INFERENCE_RULE_GROUP", resourceCulture);
            }
        }
        public static string CANNOT_SELECT_LANGUAGE {
            get {
                return ResourceManager.GetString("CANNOT_SELECT_LANGUAGE", resourceCulture);
            }
        }
        public static string CANNOT_SELECT_METAPROPERTY_NAME {
            get {
                return ResourceManager.GetString("CANNOT_SELECT_METAPROPERTY_NAME", resourceCulture);
            }
        }
        public static string CANNOT_SELECT_PATTERN_SLOT {
            get {
                return ResourceManager.GetString("CANNOT_SELECT_PATTERN_SLOT", resourceCulture);
            }
        }
        public static string CANNOT_SELECT_RELATIONSHIP_TYPE {
            get {
                return ResourceManager.GetString("CANNOT_SELECT_RELATIONSHIP_TYPE", resourceCulture);
            }
        }
        public static string CANNOT_SELECT_SEMANTIC {
            get {
                return ResourceManager.GetString("CANNOT_SELECT_SEMANTIC", resourceCulture);
            }
        }
        public static string CANNOT_SELECT_SLOT {
            get {
                return ResourceManager.GetString("CANNOT_SELECT_SLOT", resourceCulture);
            }
        }
        public static string CANNOT_SELECT_STEMMING_RULE {
            get {
                return ResourceManager.GetString("CANNOT_SELECT_STEMMING_RULE", resourceCulture);
            }
        }
        public static string CANNOT_SELECT_TERM {
            get {
                return ResourceManager.GetString("CANNOT_SELECT_TERM", resourceCulture);
            }
        }
        public static string CANNOT_SELECT_TERM_TAG {
            get {
                return ResourceManager.GetString("CANNOT_SELECT_TERM_TAG", resourceCulture);
            }
        }
        public static string CANNOT_SET_DEFAULT_FORMALIZATION_TERM_TAGS_FOR_INDEXER_CONFIGURATION {
            get {
                return ResourceManager.GetString("CANNOT_SET_DEFAULT_FORMALIZATION_TERM_TAGS_FOR_INDEXER_CONFIGURATION", resourceCulture);
            }
        }
        public static string CANNOT_SET_DEFAULT_STEMMING_RULES_FOR_INDEXER_CONFIGURATION {
            get {
                return ResourceManager.GetString("CANNOT_SET_DEFAULT_STEMMING_RULES_FOR_INDEXER_CONFIGURATION", resourceCulture);
            }
        }
        public static string CANNOT_SET_DEFAULT_WITHOUT_UNCLASSIFIED_ELEMENTS_FOR_INDEXER_CONFIGURATION {
            get {
                return ResourceManager.GetString("CANNOT_SET_DEFAULT_WITHOUT_UNCLASSIFIED_ELEMENTS_FOR_INDEXER_CONFIGURATION", resourceCulture);
            }
        }
        public static string CANNOT_SET_INDEXING_CONFIGURATION_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_SET_INDEXING_CONFIGURATION_FORMAT", resourceCulture);
            }
        }
        public static string CANNOT_SET_RETRIEVAL_CONFIGURATION_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_SET_RETRIEVAL_CONFIGURATION_FORMAT", resourceCulture);
            }
        }
        public static string CANNOT_SHOW_ARTIFACTS_OCCURING_A_TERM_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_SHOW_ARTIFACTS_OCCURING_A_TERM_FORMAT", resourceCulture);
            }
        }
        public static string CANNOT_SHOW_ASSEMBLY_VERSION_LIST {
            get {
                return ResourceManager.GetString("CANNOT_SHOW_ASSEMBLY_VERSION_LIST", resourceCulture);
            }
        }
        public static string CANNOT_SHOW_IMPORT_LOG {
            get {
                return ResourceManager.GetString("CANNOT_SHOW_IMPORT_LOG", resourceCulture);
            }
        }
        public static string CANNOT_SHOW_KNOWLEDGE_MANAGER {
            get {
                return ResourceManager.GetString("CANNOT_SHOW_KNOWLEDGE_MANAGER", resourceCulture);
            }
        }
        public static string CANNOT_SHOW_MERGE_FORM {
            get {
                return ResourceManager.GetString("CANNOT_SHOW_MERGE_FORM", resourceCulture);
            }
        }
        public static string CANNOT_SHOW_RULE_SRC_CODE_EDITOR {
            get {
                return ResourceManager.GetString("CANNOT_SHOW_RULE_SRC_CODE_EDITOR", resourceCulture);
            }
        }
        public static string CANNOT_SHOW_SUGGESTION_DETAILS {
            get {
                return ResourceManager.GetString("CANNOT_SHOW_SUGGESTION_DETAILS", resourceCulture);
            }
        }
        public static string CANNOT_SHOW_SUGGESTION_RELATIONSHIPTYPE {
            get {
                return ResourceManager.GetString("CANNOT_SHOW_SUGGESTION_RELATIONSHIPTYPE", resourceCulture);
            }
        }
        public static string CANNOT_SHOW_SUGGESTION_TERM {
            get {
                return ResourceManager.GetString("CANNOT_SHOW_SUGGESTION_TERM", resourceCulture);
            }
        }
        public static string CANNOT_SHOW_SUMMARIES_DETAILS {
            get {
                return ResourceManager.GetString("CANNOT_SHOW_SUMMARIES_DETAILS", resourceCulture);
            }
        }
        public static string CANNOT_SORT_ABCS {
            get {
                return ResourceManager.GetString("CANNOT_SORT_ABCS", resourceCulture);
            }
        }
        public static string CANNOT_SORT_AFFIXES {
            get {
                return ResourceManager.GetString("CANNOT_SORT_AFFIXES", resourceCulture);
            }
        }
        public static string CANNOT_SORT_ARTIFACT_TYPE {
            get {
                return ResourceManager.GetString("CANNOT_SORT_ARTIFACT_TYPE", resourceCulture);
            }
        }
        public static string CANNOT_SORT_BIGRAMSTATISTICS {
            get {
                return ResourceManager.GetString("CANNOT_SORT_BIGRAMSTATISTICS", resourceCulture);
            }
        }
        public static string CANNOT_SORT_FILE {
            get {
                return ResourceManager.GetString("CANNOT_SORT_FILE", resourceCulture);
            }
        }
        public static string CANNOT_SORT_INDEXER_CONFIGURATIONS {
            get {
                return ResourceManager.GetString("CANNOT_SORT_INDEXER_CONFIGURATIONS", resourceCulture);
            }
        }
        public static string CANNOT_SORT_INFERENCE_RULE_GROUPS {
            get {
                return ResourceManager.GetString("CANNOT_SORT_INFERENCE_RULE_GROUPS", resourceCulture);
            }
        }
        public static string CANNOT_SORT_INFERENCE_RULES {
            get {
                return ResourceManager.GetString("CANNOT_SORT_INFERENCE_RULES", resourceCulture);
            }
        }
        public static string CANNOT_SORT_LOCUTIONS {
            get {
                return ResourceManager.GetString("CANNOT_SORT_LOCUTIONS", resourceCulture);
            }
        }
        public static string CANNOT_SORT_METAPROPERTIES {
            get {
                return ResourceManager.GetString("CANNOT_SORT_METAPROPERTIES", resourceCulture);
            }
        }
        public static string CANNOT_SORT_PATTERN_SLOT {
            get {
                return ResourceManager.GetString("CANNOT_SORT_PATTERN_SLOT", resourceCulture);
            }
        }
        public static string CANNOT_SORT_QUALIFICATIONS {
            get {
                return ResourceManager.GetString("CANNOT_SORT_QUALIFICATIONS", resourceCulture);
            }
        }
        public static string CANNOT_SORT_ROLES {
            get {
                return ResourceManager.GetString("CANNOT_SORT_ROLES", resourceCulture);
            }
        }
    }
}
