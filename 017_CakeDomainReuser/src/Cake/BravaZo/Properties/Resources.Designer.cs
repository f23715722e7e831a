namespace Cake.DomainReuser.Properties {
    public partial class Resources {

        public static string CM_ENTITY_PATTERNGROUPS_DIFFS {
            get {
                return ResourceManager.GetString("CM_ENTITY_PATTERNGROUPS_DIFFS", resourceCulture);
            }
        }
        
        public static string CM_ENTITY_PATTERNS {
            get {
                return ResourceManager.GetString("CM_ENTITY_PATTERNS", resourceCulture);
            }
        }
        
        public static string CM_ENTITY_PATTERNS_DIFFS {
            get {
                return ResourceManager.GetString("CM_ENTITY_PATTERNS_DIFFS", resourceCulture);
            }
        }
        
        public static string CM_ENTITY_PBS_RSHPS {
            get {
                return ResourceManager.GetString("CM_ENTITY_PBS_RSHPS", resourceCulture);
            }
        }
        
        public static string CM_ENTITY_QEXCEPTIONS {
            get {
                return ResourceManager.GetString("CM_ENTITY_QEXCEPTIONS", resourceCulture);
            }
        }
        
        public static string CM_ENTITY_QUALIFICATIONS {
            get {
                return ResourceManager.GetString("CM_ENTITY_QUALIFICATIONS", resourceCulture);
            }
        }
        
        public static string CM_ENTITY_RBSGROUPS {
            get {
                return ResourceManager.GetString("CM_ENTITY_RBSGROUPS", resourceCulture);
            }
        }
        
        public static string CM_ENTITY_RBSRULES {
            get {
                return ResourceManager.GetString("CM_ENTITY_RBSRULES", resourceCulture);
            }
        }
        
        public static string CM_ENTITY_RELATIONSHIPTYPES {
            get {
                return ResourceManager.GetString("CM_ENTITY_RELATIONSHIPTYPES", resourceCulture);
            }
        }
        
        public static string CM_ENTITY_RETRIEVALCONFIGURATIONS {
            get {
                return ResourceManager.GetString("CM_ENTITY_RETRIEVALCONFIGURATIONS", resourceCulture);
            }
        }
        
        public static string CM_ENTITY_ROLES {
            get {
                return ResourceManager.GetString("CM_ENTITY_ROLES", resourceCulture);
            }
        }
        
        public static string CM_ENTITY_RTS_DIFFS {
            get {
                return ResourceManager.GetString("CM_ENTITY_RTS_DIFFS", resourceCulture);
            }
        }
        
        public static string CM_ENTITY_SCM {
            get {
                return ResourceManager.GetString("CM_ENTITY_SCM", resourceCulture);
            }
        }
        
        public static string CM_ENTITY_SEMANTICCLUSTER_DIFFS {
            get {
                return ResourceManager.GetString("CM_ENTITY_SEMANTICCLUSTER_DIFFS", resourceCulture);
            }
        }
        
        public static string CM_ENTITY_SEMANTICS {
            get {
                return ResourceManager.GetString("CM_ENTITY_SEMANTICS", resourceCulture);
            }
        }
        
        public static string CM_ENTITY_SEXCEPTIONS {
            get {
                return ResourceManager.GetString("CM_ENTITY_SEXCEPTIONS", resourceCulture);
            }
        }
        
        public static string CM_ENTITY_SPECIALSENTENCES {
            get {
                return ResourceManager.GetString("CM_ENTITY_SPECIALSENTENCES", resourceCulture);
            }
        }
        
        public static string CM_ENTITY_SUBDOMAINS {
            get {
                return ResourceManager.GetString("CM_ENTITY_SUBDOMAINS", resourceCulture);
            }
        }
        
        public static string CM_ENTITY_SUBSTITUTES {
            get {
                return ResourceManager.GetString("CM_ENTITY_SUBSTITUTES", resourceCulture);
            }
        }
        
        public static string CM_ENTITY_SUGGESTIONS {
            get {
                return ResourceManager.GetString("CM_ENTITY_SUGGESTIONS", resourceCulture);
            }
        }
        
        public static string CM_ENTITY_TERMINOLOGY_DIFFS {
            get {
                return ResourceManager.GetString("CM_ENTITY_TERMINOLOGY_DIFFS", resourceCulture);
            }
        }
        
        public static string CM_ENTITY_TERMS {
            get {
                return ResourceManager.GetString("CM_ENTITY_TERMS", resourceCulture);
            }
        }
        
        public static string CM_ENTITY_TERMTAGS {
            get {
                return ResourceManager.GetString("CM_ENTITY_TERMTAGS", resourceCulture);
            }
        }
        
        public static string CM_ENTITY_TERMTAGS_DIFFS {
            get {
                return ResourceManager.GetString("CM_ENTITY_TERMTAGS_DIFFS", resourceCulture);
            }
        }
        
        public static string CM_ENTITY_USERS {
            get {
                return ResourceManager.GetString("CM_ENTITY_USERS", resourceCulture);
            }
        }
        
        public static string CM_GROUPBOX_HEADER_BASELINE_CLUSTERS_FORMAT {
            get {
                return ResourceManager.GetString("CM_GROUPBOX_HEADER_BASELINE_CLUSTERS_FORMAT", resourceCulture);
            }
        }
        
        public static string CM_GROUPBOX_HEADER_BASELINE_PATTERNS_FORMAT {
            get {
                return ResourceManager.GetString("CM_GROUPBOX_HEADER_BASELINE_PATTERNS_FORMAT", resourceCulture);
            }
        }
        
        public static string CM_GROUPBOX_HEADER_BASELINE_RTS_FORMAT {
            get {
                return ResourceManager.GetString("CM_GROUPBOX_HEADER_BASELINE_RTS_FORMAT", resourceCulture);
            }
        }
        
        public static string CM_GROUPBOX_HEADER_BASELINE_SHOWING_REMOVED_AND_MODIFIED_CLUSTERS {
            get {
                return ResourceManager.GetString("CM_GROUPBOX_HEADER_BASELINE_SHOWING_REMOVED_AND_MODIFIED_CLUSTERS", resourceCulture);
            }
        }
        
        public static string CM_GROUPBOX_HEADER_BASELINE_SHOWING_REMOVED_AND_MODIFIED_PATTERNS {
            get {
                return ResourceManager.GetString("CM_GROUPBOX_HEADER_BASELINE_SHOWING_REMOVED_AND_MODIFIED_PATTERNS", resourceCulture);
            }
        }
        
        public static string CM_GROUPBOX_HEADER_BASELINE_SHOWING_REMOVED_AND_MODIFIED_RTS {
            get {
                return ResourceManager.GetString("CM_GROUPBOX_HEADER_BASELINE_SHOWING_REMOVED_AND_MODIFIED_RTS", resourceCulture);
            }
        }
        
        public static string CM_GROUPBOX_HEADER_BASELINE_SHOWING_REMOVED_AND_MODIFIED_TERMINOLOGY {
            get {
                return ResourceManager.GetString("CM_GROUPBOX_HEADER_BASELINE_SHOWING_REMOVED_AND_MODIFIED_TERMINOLOGY", resourceCulture);
            }
        }
        
        public static string CM_GROUPBOX_HEADER_BASELINE_TERMINOLOGY_FORMAT {
            get {
                return ResourceManager.GetString("CM_GROUPBOX_HEADER_BASELINE_TERMINOLOGY_FORMAT", resourceCulture);
            }
        }
        
        public static string CM_GROUPBOX_HEADER_CURRENT_ENGINE_CLUSTERS {
            get {
                return ResourceManager.GetString("CM_GROUPBOX_HEADER_CURRENT_ENGINE_CLUSTERS", resourceCulture);
            }
        }
        
        public static string CM_GROUPBOX_HEADER_CURRENT_ENGINE_PATTERNS {
            get {
                return ResourceManager.GetString("CM_GROUPBOX_HEADER_CURRENT_ENGINE_PATTERNS", resourceCulture);
            }
        }
        
        public static string CM_GROUPBOX_HEADER_CURRENT_ENGINE_RTS {
            get {
                return ResourceManager.GetString("CM_GROUPBOX_HEADER_CURRENT_ENGINE_RTS", resourceCulture);
            }
        }
        
        public static string CM_GROUPBOX_HEADER_CURRENT_ENGINE_SHOWING_NEW_AND_MODIFIED_CLUSTERS {
            get {
                return ResourceManager.GetString("CM_GROUPBOX_HEADER_CURRENT_ENGINE_SHOWING_NEW_AND_MODIFIED_CLUSTERS", resourceCulture);
            }
        }
        
        public static string CM_GROUPBOX_HEADER_CURRENT_ENGINE_SHOWING_NEW_AND_MODIFIED_PATTERNS {
            get {
                return ResourceManager.GetString("CM_GROUPBOX_HEADER_CURRENT_ENGINE_SHOWING_NEW_AND_MODIFIED_PATTERNS", resourceCulture);
            }
        }
        
        public static string CM_GROUPBOX_HEADER_CURRENT_ENGINE_SHOWING_NEW_AND_MODIFIED_RTS {
            get {
                return ResourceManager.GetString("CM_GROUPBOX_HEADER_CURRENT_ENGINE_SHOWING_NEW_AND_MODIFIED_RTS", resourceCulture);
            }
        }
        
        public static string CM_GROUPBOX_HEADER_CURRENT_ENGINE_SHOWING_NEW_AND_MODIFIED_TERMINOLOGY {
            get {
                return ResourceManager.GetString("CM_GROUPBOX_HEADER_CURRENT_ENGINE_SHOWING_NEW_AND_MODIFIED_TERMINOLOGY", resourceCulture);
            }
        }
        
        public static string CM_GROUPBOX_HEADER_CURRENT_ENGINE_TERMINOLOGY {
            get {
                return ResourceManager.GetString("CM_GROUPBOX_HEADER_CURRENT_ENGINE_TERMINOLOGY", resourceCulture);
            }
        }
        
        public static string CM_GROUPBOX_HEADER_PATTERNGROUPS_BASELINE_FORMAT {
            get {
                return ResourceManager.GetString("CM_GROUPBOX_HEADER_PATTERNGROUPS_BASELINE_FORMAT", resourceCulture);
            }
        }
        
        public static string CM_GROUPBOX_HEADER_PATTERNGROUPS_BASELINE_SHOWING_REMOVED_AND_MODIFIED {
            get {
                return ResourceManager.GetString("CM_GROUPBOX_HEADER_PATTERNGROUPS_BASELINE_SHOWING_REMOVED_AND_MODIFIED", resourceCulture);
            }
        }
        
        public static string CM_GROUPBOX_HEADER_PATTERNGROUPS_CURRENT_ENGINE {
            get {
                return ResourceManager.GetString("CM_GROUPBOX_HEADER_PATTERNGROUPS_CURRENT_ENGINE", resourceCulture);
            }
        }
        
        public static string CM_GROUPBOX_HEADER_PATTERNGROUPS_CURRENT_ENGINE_SHOWING_NEW_AND_MODIFIED {
            get {
                return ResourceManager.GetString("CM_GROUPBOX_HEADER_PATTERNGROUPS_CURRENT_ENGINE_SHOWING_NEW_AND_MODIFIED", resourceCulture);
            }
        }
        
        public static string CM_GROUPBOX_HEADER_TERMTAGS_BASELINE_FORMAT {
            get {
                return ResourceManager.GetString("CM_GROUPBOX_HEADER_TERMTAGS_BASELINE_FORMAT", resourceCulture);
            }
        }
        
        public static string CM_GROUPBOX_HEADER_TERMTAGS_BASELINE_SHOWING_REMOVED_AND_MODIFIED {
            get {
                return ResourceManager.GetString("CM_GROUPBOX_HEADER_TERMTAGS_BASELINE_SHOWING_REMOVED_AND_MODIFIED", resourceCulture);
            }
        }
        
        public static string CM_GROUPBOX_HEADER_TERMTAGS_CURRENT_ENGINE {
            get {
                return ResourceManager.GetString("CM_GROUPBOX_HEADER_TERMTAGS_CURRENT_ENGINE", resourceCulture);
            }
        }
        
        public static string CM_GROUPBOX_HEADER_TERMTAGS_CURRENT_ENGINE_SHOWING_NEW_AND_MODIFIED {
            get {
                return ResourceManager.GetString("CM_GROUPBOX_HEADER_TERMTAGS_CURRENT_ENGINE_SHOWING_NEW_AND_MODIFIED", resourceCulture);
            }
        }
        
        public static string CM_MERGE_ERROR_FORMAT {
            get {
                return ResourceManager.GetString("CM_MERGE_ERROR_FORMAT", resourceCulture);
            }
        }
        
        public static string CM_MERGE_OK_FORMAT {
            get {
                return ResourceManager.GetString("CM_MERGE_OK_FORMAT", resourceCulture);
            }
        }
        
        public static string CM_N_ADDED_FORMAT {
            get {
                return ResourceManager.GetString("CM_N_ADDED_FORMAT", resourceCulture);
            }
        }
        
        public static string CM_N_MODIFIED_FORMAT {
            get {
                return ResourceManager.GetString("CM_N_MODIFIED_FORMAT", resourceCulture);
            }
        }
        
        public static string CM_N_REMOVED_FORMAT {
            get {
                return ResourceManager.GetString("CM_N_REMOVED_FORMAT", resourceCulture);
            }
        }
        
        public static string CM_REVERT_BASELINE_ERROR_FORMAT {
            get {
                return ResourceManager.GetString("CM_REVERT_BASELINE_ERROR_FORMAT", resourceCulture);
            }
        }
        
        public static string CM_REVERT_BASELINE_OK_FORMAT {
            get {
                return ResourceManager.GetString("CM_REVERT_BASELINE_OK_FORMAT", resourceCulture);
            }
        }
        
        public static string CM_REVERT_BASELINE_WARNING_METRICS_FORMAT {
            get {
                return ResourceManager.GetString("CM_REVERT_BASELINE_WARNING_METRICS_FORMAT", resourceCulture);
            }
        }
        
        public static string CM_SCM_CHANGES {
            get {
                return ResourceManager.GetString("CM_SCM_CHANGES", resourceCulture);
            }
        }
        
        public static string CM_SHOW_ALL {
            get {
                return ResourceManager.GetString("CM_SHOW_ALL", resourceCulture);
            }
        }
        
        public static string CM_SHOW_ONLY_AFFECTED {
            get {
                return ResourceManager.GetString("CM_SHOW_ONLY_AFFECTED", resourceCulture);
            }
        }
        
        public static string CM_SUMMARY_FORMAT {
            get {
                return ResourceManager.GetString("CM_SUMMARY_FORMAT", resourceCulture);
            }
        }
        
        public static string CM_TERMINOLOGY_CHANGES {
            get {
                return ResourceManager.GetString("CM_TERMINOLOGY_CHANGES", resourceCulture);
            }
        }
        
        public static string CM_UNEXPECTED_BG_RESULT {
            get {
                return ResourceManager.GetString("CM_UNEXPECTED_BG_RESULT", resourceCulture);
            }
        }
        
        public static string CM_UNEXPECTED_EXCEPTION_LOADING_ENGINE {
            get {
                return ResourceManager.GetString("CM_UNEXPECTED_EXCEPTION_LOADING_ENGINE", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap Code_Component_16 {
            get {
                object obj = ResourceManager.GetObject("Code_Component_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string Collapse {
            get {
                return ResourceManager.GetString("Collapse", resourceCulture);
            }
        }
        
        public static string COLLAPSE_EXPAND_WARNING {
            get {
                return ResourceManager.GetString("COLLAPSE_EXPAND_WARNING", resourceCulture);
            }
        }
        
        public static string COLLAPSE_WARNING {
            get {
                return ResourceManager.GetString("COLLAPSE_WARNING", resourceCulture);
            }
        }
        
        public static string CollapseFilterOnWorkingArea {
            get {
                return ResourceManager.GetString("CollapseFilterOnWorkingArea", resourceCulture);
            }
        }
        
        public static string ComboBox_AllPatternGroups {
            get {
                return ResourceManager.GetString("ComboBox_AllPatternGroups", resourceCulture);
            }
        }
        
        public static string ComboBoxPatternNull {
            get {
                return ResourceManager.GetString("ComboBoxPatternNull", resourceCulture);
            }
        }
        
        public static string COMMIT_CONFIRMATION_MESSAGE {
            get {
                return ResourceManager.GetString("COMMIT_CONFIRMATION_MESSAGE", resourceCulture);
            }
        }
        
        public static string COMMIT_FOR_CPS_CONFIRMATION_MESSAGE {
            get {
                return ResourceManager.GetString("COMMIT_FOR_CPS_CONFIRMATION_MESSAGE", resourceCulture);
            }
        }
        
        public static string COMMUNICATION_WITH_IMOLA_SERVER_FAILURE {
            get {
                return ResourceManager.GetString("COMMUNICATION_WITH_IMOLA_SERVER_FAILURE", resourceCulture);
            }
        }
        
        public static string COMPARING_AGAINST_BASELINE {
            get {
                return ResourceManager.GetString("COMPARING_AGAINST_BASELINE", resourceCulture);
            }
        }
        
        public static string COMPARING_ONTOLOGIES {
            get {
                return ResourceManager.GetString("COMPARING_ONTOLOGIES", resourceCulture);
            }
        }
        
        public static string COMPLEX_PATTERN_AT_LEAST_TWO_BOILERPLATES_ARE_NEEDED_FORMAT {
            get {
                return ResourceManager.GetString("COMPLEX_PATTERN_AT_LEAST_TWO_BOILERPLATES_ARE_NEEDED_FORMAT", resourceCulture);
            }
        }
        
        public static string COMPLEX_PATTERN_AT_LEAST_TWO_PATTERNS_ARE_NEEDED_FORMAT {
            get {
                return ResourceManager.GetString("COMPLEX_PATTERN_AT_LEAST_TWO_PATTERNS_ARE_NEEDED_FORMAT", resourceCulture);
            }
        }
        
        public static string COMPLEX_SEARCH_INFORMATION {
            get {
                return ResourceManager.GetString("COMPLEX_SEARCH_INFORMATION", resourceCulture);
            }
        }
        
        public static string ComplexBoilerplates {
            get {
                return ResourceManager.GetString("ComplexBoilerplates", resourceCulture);
            }
        }
        
        public static string ComplexInferenceRules {
            get {
                return ResourceManager.GetString("ComplexInferenceRules", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap concept {
            get {
                object obj = ResourceManager.GetObject("concept", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Concept7 {
            get {
                object obj = ResourceManager.GetObject("Concept7", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Configuration {
            get {
                object obj = ResourceManager.GetObject("Configuration", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string CONFIGURATIONS {
            get {
                return ResourceManager.GetString("CONFIGURATIONS", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap configure_16 {
            get {
                object obj = ResourceManager.GetObject("configure_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static string CONFIRM_EQUALS_PASSWORD {
            get {
                return ResourceManager.GetString("CONFIRM_EQUALS_PASSWORD", resourceCulture);
            }
        }
        
        public static string CONFIRM_PASSWORD_INCORRECT {
            get {
                return ResourceManager.GetString("CONFIRM_PASSWORD_INCORRECT", resourceCulture);
            }
        }
        
        public static string CONFIRM_REMOVE_METADATA_RSHP_QUESTION_FORMAT {
            get {
                return ResourceManager.GetString("CONFIRM_REMOVE_METADATA_RSHP_QUESTION_FORMAT", resourceCulture);
            }
        }
        
        public static string CONNECT_TO_ANOTHER_DATABSE_PROVIDE_CREDENTIALS {
            get {
                return ResourceManager.GetString("CONNECT_TO_ANOTHER_DATABSE_PROVIDE_CREDENTIALS", resourceCulture);
            }
        }
        
        public static string CONNECTEDTOCENTRALNODE_ACC_HOST_FORMAT {
            get {
                return ResourceManager.GetString("CONNECTEDTOCENTRALNODE_ACC_HOST_FORMAT", resourceCulture);
            }
        }
        
        public static string CONNECTEDTOCENTRALNODE_HOST_FORMAT {
            get {
                return ResourceManager.GetString("CONNECTEDTOCENTRALNODE_HOST_FORMAT", resourceCulture);
            }
        }
        
        public static string CONNECTING_TO_SOLR {
            get {
                return ResourceManager.GetString("CONNECTING_TO_SOLR", resourceCulture);
            }
        }
        
        public static string CONNECTINGTOCENTRALNODE {
            get {
                return ResourceManager.GetString("CONNECTINGTOCENTRALNODE", resourceCulture);
            }
        }
        
        public static string CONNECTION_ALREADY_EXISTS_FORMAT {
            get {
                return ResourceManager.GetString("CONNECTION_ALREADY_EXISTS_FORMAT", resourceCulture);
            }
        }
        
        public static string CONNECTION_ALREADY_EXISTS_SIMPLE_FORMAT {
            get {
                return ResourceManager.GetString("CONNECTION_ALREADY_EXISTS_SIMPLE_FORMAT", resourceCulture);
            }
        }
        
        public static string CONNECTION_STATUS_FORMAT {
            get {
                return ResourceManager.GetString("CONNECTION_STATUS_FORMAT", resourceCulture);
            }
        }
        
        public static string CONNECTION_STATUS_NO_SERVER_FORMAT {
            get {
                return ResourceManager.GetString("CONNECTION_STATUS_NO_SERVER_FORMAT", resourceCulture);
            }
        }
        
        public static string CONNECTION_STATUS_NO_SERVER_NO_USER_FORMAT {
            get {
                return ResourceManager.GetString("CONNECTION_STATUS_NO_SERVER_NO_USER_FORMAT", resourceCulture);
            }
        }
        
        public static string CONNECTION_STATUS_NO_USER_FORMAT {
            get {
                return ResourceManager.GetString("CONNECTION_STATUS_NO_USER_FORMAT", resourceCulture);
            }
        }
        
        public static string CONSOLIDATION_ISSUES_FOUND {
            get {
                return ResourceManager.GetString("CONSOLIDATION_ISSUES_FOUND", resourceCulture);
            }
        }
        
        public static string CONTACT_PRIVARA {
            get {
                return ResourceManager.GetString("CONTACT_PRIVARA", resourceCulture);
            }
        }
        
        public static string ContainerSelector {
            get {
                return ResourceManager.GetString("ContainerSelector", resourceCulture);
            }
        }
        
        public static string Contains {
            get {
                return ResourceManager.GetString("Contains", resourceCulture);
            }
        }
        
        public static string ContainsFormattedPattern {
            get {
                return ResourceManager.GetString("ContainsFormattedPattern", resourceCulture);
            }
        }
        
        public static string ContextMenuAddNewAttribute {
            get {
                return ResourceManager.GetString("ContextMenuAddNewAttribute", resourceCulture);
            }
        }
        
        public static string ContextMenuDeleteAttribute {
            get {
                return ResourceManager.GetString("ContextMenuDeleteAttribute", resourceCulture);
            }
        }
        
        public static string ContextMenuDuplicateAttribute {
            get {
                return ResourceManager.GetString("ContextMenuDuplicateAttribute", resourceCulture);
            }
        }
        
        public static string ContextMenuEditAttribute {
            get {
                return ResourceManager.GetString("ContextMenuEditAttribute", resourceCulture);
            }
        }
        
        public static string Contractions {
            get {
                return ResourceManager.GetString("Contractions", resourceCulture);
            }
        }
        
        public static string COPY_TO_REPORT_HEADER {
            get {
                return ResourceManager.GetString("COPY_TO_REPORT_HEADER", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap CopyImage {
            get {
                object obj = ResourceManager.GetObject("CopyImage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string Copying_InferenceRules_Format {
            get {
                return ResourceManager.GetString("Copying_InferenceRules_Format", resourceCulture);
            }
        }
        
        public static string COPYOF_FORMAT {
            get {
                return ResourceManager.GetString("COPYOF_FORMAT", resourceCulture);
            }
        }
        
        public static string CopyTerm {
            get {
                return ResourceManager.GetString("CopyTerm", resourceCulture);
            }
        }
        
        public static string COPYTO_IS_FROZEN_DUE_TO_LOADED_KNOWLEDGE_INTERFACES {
            get {
                return ResourceManager.GetString("COPYTO_IS_FROZEN_DUE_TO_LOADED_KNOWLEDGE_INTERFACES", resourceCulture);
            }
        }
        
        public static string CORPUS_SOURCE_CONNECTION_ERROR {
            get {
                return ResourceManager.GetString("CORPUS_SOURCE_CONNECTION_ERROR", resourceCulture);
            }
        }
        
        public static string CORRECT_EXTERNAL_DISAMBIGUATION_ASSEMBLY {
            get {
                return ResourceManager.GetString("CORRECT_EXTERNAL_DISAMBIGUATION_ASSEMBLY", resourceCulture);
            }
        }
        
        public static string COULD_NOT_ADD_NEW_ITEM_TO_RSHP_PATTERN {
            get {
                return ResourceManager.GetString("COULD_NOT_ADD_NEW_ITEM_TO_RSHP_PATTERN", resourceCulture);
            }
        }
        
        public static string COULD_NOT_ADD_NEW_LHS_SLOT_RESTRICTION {
            get {
                return ResourceManager.GetString("COULD_NOT_ADD_NEW_LHS_SLOT_RESTRICTION", resourceCulture);
            }
        }
        
        public static string COULD_NOT_ADD_NEW_PROPAGATION_SLOT_RESTRICTION {
            get {
                return ResourceManager.GetString("COULD_NOT_ADD_NEW_PROPAGATION_SLOT_RESTRICTION", resourceCulture);
            }
        }
        
        public static string COULD_NOT_ADD_NEW_RHS_SLOT_RESTRICTION {
            get {
                return ResourceManager.GetString("COULD_NOT_ADD_NEW_RHS_SLOT_RESTRICTION", resourceCulture);
            }
        }
        
        public static string COULD_NOT_ADD_NEW_RSHP_ROW {
            get {
                return ResourceManager.GetString("COULD_NOT_ADD_NEW_RSHP_ROW", resourceCulture);
            }
        }
        
        public static string COULD_NOT_ADD_NEW_VERB_SLOT_RESTRICTION {
            get {
                return ResourceManager.GetString("COULD_NOT_ADD_NEW_VERB_SLOT_RESTRICTION", resourceCulture);
            }
        }
        
        public static string COULD_NOT_ADDED_TERMS_TO_VOCABULARY {
            get {
                return ResourceManager.GetString("COULD_NOT_ADDED_TERMS_TO_VOCABULARY", resourceCulture);
            }
        }
        
        public static string COULD_NOT_CREATE_FOLLOWING_CONNECTIONS {
            get {
                return ResourceManager.GetString("COULD_NOT_CREATE_FOLLOWING_CONNECTIONS", resourceCulture);
            }
        }
        
        public static string COULD_NOT_DRAG_SLOT_RESTRICTION {
            get {
                return ResourceManager.GetString("COULD_NOT_DRAG_SLOT_RESTRICTION", resourceCulture);
            }
        }
        
        public static string COULD_NOT_DROP_SLOT_RESTRICTION {
            get {
                return ResourceManager.GetString("COULD_NOT_DROP_SLOT_RESTRICTION", resourceCulture);
            }
        }
        
        public static string COULD_NOT_GET_DIFFS_FOR_ENGINES {
            get {
                return ResourceManager.GetString("COULD_NOT_GET_DIFFS_FOR_ENGINES", resourceCulture);
            }
        }
        
        public static string COULD_NOT_LOAD_CLARIFIERRULE_FROM_FILTER {
            get {
                return ResourceManager.GetString("COULD_NOT_LOAD_CLARIFIERRULE_FROM_FILTER", resourceCulture);
            }
        }
        
        public static string COULD_NOT_LOAD_TERM_FROM_FILTER {
            get {
                return ResourceManager.GetString("COULD_NOT_LOAD_TERM_FROM_FILTER", resourceCulture);
            }
        }
        
        public static string COULD_NOT_LOAD_TERM_FROM_FILTERS {
            get {
                return ResourceManager.GetString("COULD_NOT_LOAD_TERM_FROM_FILTERS", resourceCulture);
            }
        }
        
        public static string COULD_NOT_LOAD_TERM_TAG_FROM_FILTER {
            get {
                return ResourceManager.GetString("COULD_NOT_LOAD_TERM_TAG_FROM_FILTER", resourceCulture);
            }
        }
        
        public static string COULD_NOT_PREPARE_SEMANTIC_ENGINE_FOR_BASELINE_FORMAT {
            get {
                return ResourceManager.GetString("COULD_NOT_PREPARE_SEMANTIC_ENGINE_FOR_BASELINE_FORMAT", resourceCulture);
            }
        }
        
        public static string COULD_NOT_SET_CAN_FORMALIZE_AS_OCCURRENCE {
            get {
                return ResourceManager.GetString("COULD_NOT_SET_CAN_FORMALIZE_AS_OCCURRENCE", resourceCulture);
            }
        }
        
        public static string COULD_NOT_SET_OPTIONAL {
            get {
                return ResourceManager.GetString("COULD_NOT_SET_OPTIONAL", resourceCulture);
            }
        }
        
        public static string COULD_NOT_SET_PROPAGATE_BY_PBS {
            get {
                return ResourceManager.GetString("COULD_NOT_SET_PROPAGATE_BY_PBS", resourceCulture);
            }
        }
        
        public static string COULD_NOT_SET_PROPAGATE_CHILDREN {
            get {
                return ResourceManager.GetString("COULD_NOT_SET_PROPAGATE_CHILDREN", resourceCulture);
            }
        }
        
        public static string COULD_NOT_SET_PROPAGATE_SYNONYM {
            get {
                return ResourceManager.GetString("COULD_NOT_SET_PROPAGATE_SYNONYM", resourceCulture);
            }
        }
        
        public static string COULD_NOT_SET_REPETITIVE_GROUP {
            get {
                return ResourceManager.GetString("COULD_NOT_SET_REPETITIVE_GROUP", resourceCulture);
            }
        }
        
        public static string COULD_NOT_SET_REPETITIVE_GROUP_MAX_ELEMENTS {
            get {
                return ResourceManager.GetString("COULD_NOT_SET_REPETITIVE_GROUP_MAX_ELEMENTS", resourceCulture);
            }
        }
        
        public static string COULD_NOT_SET_WILDCARD {
            get {
                return ResourceManager.GetString("COULD_NOT_SET_WILDCARD", resourceCulture);
            }
        }
        
        public static string COULD_NOT_SWAP_SLOTS {
            get {
                return ResourceManager.GetString("COULD_NOT_SWAP_SLOTS", resourceCulture);
            }
        }
        
        public static string COULD_NOT_VALIDATE_RSHPS {
            get {
                return ResourceManager.GetString("COULD_NOT_VALIDATE_RSHPS", resourceCulture);
            }
        }
        
        public static string COULD_NOT_VALIDATE_TERM_EXAMPLE_SLOT_RESTRICTION_TERM {
            get {
                return ResourceManager.GetString("COULD_NOT_VALIDATE_TERM_EXAMPLE_SLOT_RESTRICTION_TERM", resourceCulture);
            }
        }
        
        public static string COULD_NOT_VALIDATE_TEXT_EXAMPLE_SLOT_RESTRICTION {
            get {
                return ResourceManager.GetString("COULD_NOT_VALIDATE_TEXT_EXAMPLE_SLOT_RESTRICTION", resourceCulture);
            }
        }
        
        public static string COULD_NOT_VALIDATE_TEXT_SLOT_RESTRICTION_TEXT {
            get {
                return ResourceManager.GetString("COULD_NOT_VALIDATE_TEXT_SLOT_RESTRICTION_TEXT", resourceCulture);
            }
        }
        
        public static string CountLinks {
            get {
                return ResourceManager.GetString("CountLinks", resourceCulture);
            }
        }
        
        public static string CREATE_ABCS_WORDS_TO_NUMBERS_NOT_SUCCESS {
            get {
                return ResourceManager.GetString("CREATE_ABCS_WORDS_TO_NUMBERS_NOT_SUCCESS", resourceCulture);
            }
        }
    }
}
