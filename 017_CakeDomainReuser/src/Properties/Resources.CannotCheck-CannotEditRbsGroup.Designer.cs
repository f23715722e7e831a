namespace Cake.DomainReuser.Properties {
    public partial class Resources {
        
        public static string CANNOT_CHECK_OR_UNCHECK_ELEMENT_DUE_TO_DELETE_IN_ENGINE {
            get {
                return ResourceManager.GetString("CANNOT_CHECK_OR_UNCHECK_ELEMENT_DUE_TO_DELETE_IN_ENGINE", resourceCulture);
            }
        }
        
        public static string CANNOT_CONNECT_SOLR_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_CONNECT_SOLR_FORMAT", resourceCulture);
            }
        }
        
        public static string CANNOT_CONNECTION_ENGINE {
            get {
                return ResourceManager.GetString("CANNOT_CONNECTION_ENGINE", resourceCulture);
            }
        }
        
        public static string CANNOT_COPY_ENGINE {
            get {
                return ResourceManager.GetString("CANNOT_COPY_ENGINE", resourceCulture);
            }
        }
        
        public static string CANNOT_CORRECT_FILE {
            get {
                return ResourceManager.GetString("CANNOT_CORRECT_FILE", resourceCulture);
            }
        }
        
        public static string CANNOT_CORRECT_FILES_IN_THIS_FOLDER {
            get {
                return ResourceManager.GetString("CANNOT_CORRECT_FILES_IN_THIS_FOLDER", resourceCulture);
            }
        }
        
        public static string CANNOT_CREATE_OR_UPDATE_QUALITYCHECKER {
            get {
                return ResourceManager.GetString("CANNOT_CREATE_OR_UPDATE_QUALITYCHECKER", resourceCulture);
            }
        }
        
        public static string CANNOT_CREATE_SUBPATTERN_FROM_SELECTION {
            get {
                return ResourceManager.GetString("CANNOT_CREATE_SUBPATTERN_FROM_SELECTION", resourceCulture);
            }
        }
        
        public static string CANNOT_CREATE_TERM_FROM_SUGGESTION_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_CREATE_TERM_FROM_SUGGESTION_FORMAT", resourceCulture);
            }
        }
        
        public static string CANNOT_CREATE_THESAURUS_REPORT {
            get {
                return ResourceManager.GetString("CANNOT_CREATE_THESAURUS_REPORT", resourceCulture);
            }
        }
        
        public static string CANNOT_DELELTE_RSHP_SIDE {
            get {
                return ResourceManager.GetString("CANNOT_DELELTE_RSHP_SIDE", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_0_DUE_TO_SOME_RELATED_ENTITIES_1_WHOSE_DESCRIPTION_BOILERPLATE_ARE_2_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_0_DUE_TO_SOME_RELATED_ENTITIES_1_WHOSE_DESCRIPTION_BOILERPLATE_ARE_2_FORMAT", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_0_DUE_TO_SOME_RELATED_ENTITIES_1_WHOSE_DESCRIPTIONS_ARE_2_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_0_DUE_TO_SOME_RELATED_ENTITIES_1_WHOSE_DESCRIPTIONS_ARE_2_FORMAT", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_0_DUE_TO_SOME_RELATED_ENTITIES_1_WHOSE_IDENTIFIERS_ARE_2_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_0_DUE_TO_SOME_RELATED_ENTITIES_1_WHOSE_IDENTIFIERS_ARE_2_FORMAT", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_0_DUE_TO_SOME_RELATED_ENTITIES_1_WHOSE_NAME_HASASUBARTIFACT_IS_2_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_0_DUE_TO_SOME_RELATED_ENTITIES_1_WHOSE_NAME_HASASUBARTIFACT_IS_2_FORMAT", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_0_DUE_TO_SOME_RELATED_ENTITIES_1_WHOSE_NAME_SUGGESTION_IS_2_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_0_DUE_TO_SOME_RELATED_ENTITIES_1_WHOSE_NAME_SUGGESTION_IS_2_FORMAT", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_0_DUE_TO_SOME_RELATED_ENTITIES_1_WHOSE_NAMES_ARE_2_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_0_DUE_TO_SOME_RELATED_ENTITIES_1_WHOSE_NAMES_ARE_2_FORMAT", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_0_DUE_TO_SOME_SUBSTITUTES_ENTITIES_1_WHOSE_NAMES_ARE_2_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_0_DUE_TO_SOME_SUBSTITUTES_ENTITIES_1_WHOSE_NAMES_ARE_2_FORMAT", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_1_ABC {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_1_ABC", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_1_AFFIX {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_1_AFFIX", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_1_AFFIX_RELATED_ENTITIES_REASON_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_1_AFFIX_RELATED_ENTITIES_REASON_FORMAT", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_1_ARTIFACT {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_1_ARTIFACT", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_1_BIGRAM {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_1_BIGRAM", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_1_BIGRAM_RELATED_ENTITIES_REASON_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_1_BIGRAM_RELATED_ENTITIES_REASON_FORMAT", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_1_CLUSTER {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_1_CLUSTER", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_1_EXAMPLE {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_1_EXAMPLE", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_1_INFERENCE_RULE_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_1_INFERENCE_RULE_FORMAT", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_1_INFERENCE_RULE_GROUP_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_1_INFERENCE_RULE_GROUP_FORMAT", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_1_LANGUAGE {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_1_LANGUAGE", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_1_LOCUTION {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_1_LOCUTION", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_1_LOCUTION_RELATED_ENTITIES_REASON_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_1_LOCUTION_RELATED_ENTITIES_REASON_FORMAT", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_1_METAPROPERTY {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_1_METAPROPERTY", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_1_PATTERN_RELATED_ENTITIES_REASON_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_1_PATTERN_RELATED_ENTITIES_REASON_FORMAT", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_1_PATTERN_SLOT_RELATED_ENTITIES_REASON_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_1_PATTERN_SLOT_RELATED_ENTITIES_REASON_FORMAT", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_1_QEXCEPTION {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_1_QEXCEPTION", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_1_QUALIFICATION_RELATED_ENTITIES_REASON_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_1_QUALIFICATION_RELATED_ENTITIES_REASON_FORMAT", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_1_QUALLIFICATION {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_1_QUALLIFICATION", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_1_ROL {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_1_ROL", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_1_ROLE_RELATED_ENTITIES_REASON_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_1_ROLE_RELATED_ENTITIES_REASON_FORMAT", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_1_RULE {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_1_RULE", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_1_RULE_RELATED_ENTITIES_REASON_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_1_RULE_RELATED_ENTITIES_REASON_FORMAT", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_1_SEMANTIC {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_1_SEMANTIC", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_1_SLOT {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_1_SLOT", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_1_STEMMING_RULE {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_1_STEMMING_RULE", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_1_SUBDOMAIN {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_1_SUBDOMAIN", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_1_SUBSTITUTE {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_1_SUBSTITUTE", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_1_SUBSTITUTE_RELATED_ENTITIES_REASON_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_1_SUBSTITUTE_RELATED_ENTITIES_REASON_FORMAT", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_1_SUGGESTION {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_1_SUGGESTION", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_1_SUGGESTION_RELATED_ENTITIES_REASON_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_1_SUGGESTION_RELATED_ENTITIES_REASON_FORMAT", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_1_TAGGING_RULE {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_1_TAGGING_RULE", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_1_TAGGING_RULE_BIT_RELATED_ENTITIES_REASON_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_1_TAGGING_RULE_BIT_RELATED_ENTITIES_REASON_FORMAT", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_1_TAGGING_RULE_RELATED_ENTITIES_REASON_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_1_TAGGING_RULE_RELATED_ENTITIES_REASON_FORMAT", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_1_TERM {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_1_TERM", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_1_TERM_CLUSTER {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_1_TERM_CLUSTER", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_1_TERM_TAG {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_1_TERM_TAG", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_1_USERS {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_1_USERS", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_A_METAPROPERTY_USED_IN_THE_INDEXER_CONFIGURATION_BECAUSE_IT_IS_THE_LAST_OF_THIS_TYPE_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_A_METAPROPERTY_USED_IN_THE_INDEXER_CONFIGURATION_BECAUSE_IT_IS_THE_LAST_OF_THIS_TYPE_FORMAT", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_ALL_EXPRESSION {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_ALL_EXPRESSION", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_ALL_SLOTS {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_ALL_SLOTS", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_ENVIRONMENT {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_ENVIRONMENT", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_EXPRESSION {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_EXPRESSION", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_ITEM_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_ITEM_FORMAT", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_MY_USER {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_MY_USER", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_N_ABCS_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_N_ABCS_FORMAT", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_N_AFFIXES_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_N_AFFIXES_FORMAT", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_N_ARTIFACTS_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_N_ARTIFACTS_FORMAT", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_N_BIGRAMS_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_N_BIGRAMS_FORMAT", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_N_CLUSTERS_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_N_CLUSTERS_FORMAT", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_N_EXAMPLE_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_N_EXAMPLE_FORMAT", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_N_INFERENCE_RULE_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_N_INFERENCE_RULE_FORMAT", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_N_INFERENCE_RULE_GROUPS_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_N_INFERENCE_RULE_GROUPS_FORMAT", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_N_LANGUAGES_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_N_LANGUAGES_FORMAT", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_N_LOCUTIONS_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_N_LOCUTIONS_FORMAT", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_N_METAPROPERTIES_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_N_METAPROPERTIES_FORMAT", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_N_QEXCEPTIONS_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_N_QEXCEPTIONS_FORMAT", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_N_QUALLIFICATIONS_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_N_QUALLIFICATIONS_FORMAT", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_N_ROLES_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_N_ROLES_FORMAT", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_N_RULES_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_N_RULES_FORMAT", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_N_SEMANTICS_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_N_SEMANTICS_FORMAT", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_N_SLOTS_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_N_SLOTS_FORMAT", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_N_STEMMING_RULES_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_N_STEMMING_RULES_FORMAT", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_N_SUBDOMAIN_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_N_SUBDOMAIN_FORMAT", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_N_SUBSTITUTES_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_N_SUBSTITUTES_FORMAT", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_N_SUGGESTIONS_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_N_SUGGESTIONS_FORMAT", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_N_TAGGING_RULES_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_N_TAGGING_RULES_FORMAT", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_N_TERM_CLUSTER_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_N_TERM_CLUSTER_FORMAT", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_N_TERM_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_N_TERM_FORMAT", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_N_TERM_TAGS_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_N_TERM_TAGS_FORMAT", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_N_TERMS_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_N_TERMS_FORMAT", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_N_USERS_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_N_USERS_FORMAT", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_RELATIONSHIP {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_RELATIONSHIP", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_RELATIONSHIP_TYPES {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_RELATIONSHIP_TYPES", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_ROOT_TERMTAG_WITH_TERMS {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_ROOT_TERMTAG_WITH_TERMS", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_SEMANTIC_RELATED_RSHPS {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_SEMANTIC_RELATED_RSHPS", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_SLOT_RESTRICTION {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_SLOT_RESTRICTION", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_SOME_METAPROPERTIES_USED_IN_THE_INDEXER_CONFIGURATION_BECAUSE_THEY_ARE_THE_LAST_OF_THIS_TYPE_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_SOME_METAPROPERTIES_USED_IN_THE_INDEXER_CONFIGURATION_BECAUSE_THEY_ARE_THE_LAST_OF_THIS_TYPE_FORMAT", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_SOME_N_INFERENCE_RULE_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_SOME_N_INFERENCE_RULE_FORMAT", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_SOME_TERMS_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_SOME_TERMS_FORMAT", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_SUPER_USER {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_SUPER_USER", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_TERM {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_TERM", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_TERM_DUE_TO_RELATIONSHIPS_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_TERM_DUE_TO_RELATIONSHIPS_FORMAT", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_TERM_TAG_BECAUSE_A_TERM_EXIST_IN_FATHER_WHEN_MOVE_TH_TERMS_TO_FATHER {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_TERM_TAG_BECAUSE_A_TERM_EXIST_IN_FATHER_WHEN_MOVE_TH_TERMS_TO_FATHER", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_USER {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_USER", resourceCulture);
            }
        }
        
        public static string CANNOT_DUPLICATE_ABC {
            get {
                return ResourceManager.GetString("CANNOT_DUPLICATE_ABC", resourceCulture);
            }
        }
        
        public static string CANNOT_DUPLICATE_AFFIX {
            get {
                return ResourceManager.GetString("CANNOT_DUPLICATE_AFFIX", resourceCulture);
            }
        }
        
        public static string CANNOT_DUPLICATE_BIGRAM {
            get {
                return ResourceManager.GetString("CANNOT_DUPLICATE_BIGRAM", resourceCulture);
            }
        }
        
        public static string CANNOT_DUPLICATE_CLUSTER {
            get {
                return ResourceManager.GetString("CANNOT_DUPLICATE_CLUSTER", resourceCulture);
            }
        }
        
        public static string CANNOT_DUPLICATE_INFERENCE_RULE {
            get {
                return ResourceManager.GetString("CANNOT_DUPLICATE_INFERENCE_RULE", resourceCulture);
            }
        }
        
        public static string CANNOT_DUPLICATE_INFERENCE_RULE_GROUP {
            get {
                return ResourceManager.GetString("CANNOT_DUPLICATE_INFERENCE_RULE_GROUP", resourceCulture);
            }
        }
        
        public static string CANNOT_DUPLICATE_LOCUTION {
            get {
                return ResourceManager.GetString("CANNOT_DUPLICATE_LOCUTION", resourceCulture);
            }
        }
        
        public static string CANNOT_DUPLICATE_METAPROPERTY {
            get {
                return ResourceManager.GetString("CANNOT_DUPLICATE_METAPROPERTY", resourceCulture);
            }
        }
        
        public static string CANNOT_DUPLICATE_QUALIFICATION {
            get {
                return ResourceManager.GetString("CANNOT_DUPLICATE_QUALIFICATION", resourceCulture);
            }
        }
        
        public static string CANNOT_DUPLICATE_ROLE {
            get {
                return ResourceManager.GetString("CANNOT_DUPLICATE_ROLE", resourceCulture);
            }
        }
        
        public static string CANNOT_DUPLICATE_RULE {
            get {
                return ResourceManager.GetString("CANNOT_DUPLICATE_RULE", resourceCulture);
            }
        }
        
        public static string CANNOT_DUPLICATE_SEMANTIC {
            get {
                return ResourceManager.GetString("CANNOT_DUPLICATE_SEMANTIC", resourceCulture);
            }
        }
        
        public static string CANNOT_DUPLICATE_STEMMING_RULE {
            get {
                return ResourceManager.GetString("CANNOT_DUPLICATE_STEMMING_RULE", resourceCulture);
            }
        }
        
        public static string CANNOT_DUPLICATE_SUBDOMAIN {
            get {
                return ResourceManager.GetString("CANNOT_DUPLICATE_SUBDOMAIN", resourceCulture);
            }
        }
        
        public static string CANNOT_DUPLICATE_SUBSTITUTE {
            get {
                return ResourceManager.GetString("CANNOT_DUPLICATE_SUBSTITUTE", resourceCulture);
            }
        }
        
        public static string CANNOT_DUPLICATE_SUGGESTION {
            get {
                return ResourceManager.GetString("CANNOT_DUPLICATE_SUGGESTION", resourceCulture);
            }
        }
        
        public static string CANNOT_DUPLICATE_TAGGING_RULE {
            get {
                return ResourceManager.GetString("CANNOT_DUPLICATE_TAGGING_RULE", resourceCulture);
            }
        }
        
        public static string CANNOT_DUPLICATE_TAGGING_RULE_ELEMENT {
            get {
                return ResourceManager.GetString("CANNOT_DUPLICATE_TAGGING_RULE_ELEMENT", resourceCulture);
            }
        }
        
        public static string CANNOT_DUPLICATE_TERM {
            get {
                return ResourceManager.GetString("CANNOT_DUPLICATE_TERM", resourceCulture);
            }
        }
        
        public static string CANNOT_DUPLICATE_TERM_TAG {
            get {
                return ResourceManager.GetString("CANNOT_DUPLICATE_TERM_TAG", resourceCulture);
            }
        }
        
        public static string CANNOT_EDIT_ABC {
            get {
                return ResourceManager.GetString("CANNOT_EDIT_ABC", resourceCulture);
            }
        }
        
        public static string CANNOT_EDIT_AFFIX {
            get {
                return ResourceManager.GetString("CANNOT_EDIT_AFFIX", resourceCulture);
            }
        }
        
        public static string CANNOT_EDIT_ARTIFACTTYPE {
            get {
                return ResourceManager.GetString("CANNOT_EDIT_ARTIFACTTYPE", resourceCulture);
            }
        }
        
        public static string CANNOT_EDIT_BIGRAM {
            get {
                return ResourceManager.GetString("CANNOT_EDIT_BIGRAM", resourceCulture);
            }
        }
        
        public static string CANNOT_EDIT_CLUSTER {
            get {
                return ResourceManager.GetString("CANNOT_EDIT_CLUSTER", resourceCulture);
            }
        }
        
        public static string CANNOT_EDIT_ENVIRONMENT {
            get {
                return ResourceManager.GetString("CANNOT_EDIT_ENVIRONMENT", resourceCulture);
            }
        }
        
        public static string CANNOT_EDIT_EXAMPLE_PATTERN {
            get {
                return ResourceManager.GetString("CANNOT_EDIT_EXAMPLE_PATTERN", resourceCulture);
            }
        }
        
        public static string CANNOT_EDIT_EXCEPTION {
            get {
                return ResourceManager.GetString("CANNOT_EDIT_EXCEPTION", resourceCulture);
            }
        }
        
        public static string CANNOT_EDIT_INDEXER_CONFIGURATION {
            get {
                return ResourceManager.GetString("CANNOT_EDIT_INDEXER_CONFIGURATION", resourceCulture);
            }
        }
        
        public static string CANNOT_EDIT_INFERENCE_RULE_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_EDIT_INFERENCE_RULE_FORMAT", resourceCulture);
            }
        }
        
        public static string CANNOT_EDIT_INFERENCE_RULE_GROUP_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_EDIT_INFERENCE_RULE_GROUP_FORMAT", resourceCulture);
            }
        }
        
        public static string CANNOT_EDIT_LANGUAGE {
            get {
                return ResourceManager.GetString("CANNOT_EDIT_LANGUAGE", resourceCulture);
            }
        }
        
        public static string CANNOT_EDIT_LOCUTION {
            get {
                return ResourceManager.GetString("CANNOT_EDIT_LOCUTION", resourceCulture);
            }
        }
        
        public static string CANNOT_EDIT_METAPROPERTY {
            get {
                return ResourceManager.GetString("CANNOT_EDIT_METAPROPERTY", resourceCulture);
            }
        }
        
        public static string CANNOT_EDIT_PATTERN_SLOT {
            get {
                return ResourceManager.GetString("CANNOT_EDIT_PATTERN_SLOT", resourceCulture);
            }
        }
        
        public static string CANNOT_EDIT_QUALIFICATION {
            get {
                return ResourceManager.GetString("CANNOT_EDIT_QUALIFICATION", resourceCulture);
            }
        }
        
        public static string CANNOT_EDIT_RBSGROUP {
            get {
                return ResourceManager.GetString("CANNOT_EDIT_RBSGROUP", resourceCulture);
            }
        }
    }
}
