namespace Cake.DomainReuser.Properties
{
    public partial class Resources
    {
        public static string To
        {
            get { return ResourceManager.GetString("To", resourceCulture); }
        }

        public static string TOKENIZATION_RULE_DOES_NOT_HAVE_DESCRIPTION
        {
            get { return ResourceManager.GetString("TOKENIZATION_RULE_DOES_NOT_HAVE_DESCRIPTION", resourceCulture); }
        }

        public static string TokenizationRules
        {
            get { return ResourceManager.GetString("TokenizationRules", resourceCulture); }
        }

        public static string Tokenizer_InitialStep
        {
            get { return ResourceManager.GetString("Tokenizer_InitialStep", resourceCulture); }
        }

        public static System.Drawing.Bitmap tokenizer_rule
        {
            get
            {
                object obj = ResourceManager.GetObject("tokenizer_rule", resourceCulture);
                return (System.Drawing.Bitmap)obj;
            }
        }

        public static string TOO_MANY_SUGGESTIONS_IN_THE_SKB
        {
            get { return ResourceManager.GetString("TOO_MANY_SUGGESTIONS_IN_THE_SKB", resourceCulture); }
        }

        public static string TOOLTIP_APP_BASE_CORPUS
        {
            get { return ResourceManager.GetString("TOOLTIP_APP_BASE_CORPUS", resourceCulture); }
        }

        public static string TOOLTIP_APP_DOMAIN
        {
            get { return ResourceManager.GetString("TOOLTIP_APP_DOMAIN", resourceCulture); }
        }

        public static string TOOLTIP_CHECKBOX
        {
            get { return ResourceManager.GetString("TOOLTIP_CHECKBOX", resourceCulture); }
        }

        public static string TOOLTIP_CHILDREN
        {
            get { return ResourceManager.GetString("TOOLTIP_CHILDREN", resourceCulture); }
        }

        public static string TOOLTIP_CLASSIFIER
        {
            get { return ResourceManager.GetString("TOOLTIP_CLASSIFIER", resourceCulture); }
        }

        public static string TOOLTIP_DESCRIPTION
        {
            get { return ResourceManager.GetString("TOOLTIP_DESCRIPTION", resourceCulture); }
        }

        public static string TOOLTIP_GENERIC_TERM_TAG
        {
            get { return ResourceManager.GetString("TOOLTIP_GENERIC_TERM_TAG", resourceCulture); }
        }

        public static string TOOLTIP_HISTORYNOTE
        {
            get { return ResourceManager.GetString("TOOLTIP_HISTORYNOTE", resourceCulture); }
        }

        public static string Tooltip_IndexModel
        {
            get { return ResourceManager.GetString("Tooltip_IndexModel", resourceCulture); }
        }

        public static string Tooltip_IndexText
        {
            get { return ResourceManager.GetString("Tooltip_IndexText", resourceCulture); }
        }

        public static string TOOLTIP_INTERNAL_CODE
        {
            get { return ResourceManager.GetString("TOOLTIP_INTERNAL_CODE", resourceCulture); }
        }

        public static string TOOLTIP_JC
        {
            get { return ResourceManager.GetString("TOOLTIP_JC", resourceCulture); }
        }

        public static string TOOLTIP_LAST_MODIFICATION_DATE
        {
            get { return ResourceManager.GetString("TOOLTIP_LAST_MODIFICATION_DATE", resourceCulture); }
        }

        public static string TOOLTIP_LOOPS
        {
            get { return ResourceManager.GetString("TOOLTIP_LOOPS", resourceCulture); }
        }

        public static string TOOLTIP_NAME
        {
            get { return ResourceManager.GetString("TOOLTIP_NAME", resourceCulture); }
        }

        public static string TOOLTIP_NOUN_TYPE
        {
            get { return ResourceManager.GetString("TOOLTIP_NOUN_TYPE", resourceCulture); }
        }

        public static string Tooltip_OpenCurrentRetrievalConfiguration
        {
            get { return ResourceManager.GetString("Tooltip_OpenCurrentRetrievalConfiguration", resourceCulture); }
        }

        public static string TOOLTIP_PARENTS
        {
            get { return ResourceManager.GetString("TOOLTIP_PARENTS", resourceCulture); }
        }

        public static string Tooltip_PhraseIdentificatorVerbose
        {
            get { return ResourceManager.GetString("Tooltip_PhraseIdentificatorVerbose", resourceCulture); }
        }

        public static string TOOLTIP_PONDERATION
        {
            get { return ResourceManager.GetString("TOOLTIP_PONDERATION", resourceCulture); }
        }

        public static string TOOLTIP_PROB_BASE_CORPUS
        {
            get { return ResourceManager.GetString("TOOLTIP_PROB_BASE_CORPUS", resourceCulture); }
        }

        public static string TOOLTIP_PROB_DOMAIN
        {
            get { return ResourceManager.GetString("TOOLTIP_PROB_DOMAIN", resourceCulture); }
        }

        public static string TOOLTIP_REFLEXIVE
        {
            get { return ResourceManager.GetString("TOOLTIP_REFLEXIVE", resourceCulture); }
        }

        public static string Tooltip_RetrievalTester
        {
            get { return ResourceManager.GetString("Tooltip_RetrievalTester", resourceCulture); }
        }

        public static string TOOLTIP_ROLE_A
        {
            get { return ResourceManager.GetString("TOOLTIP_ROLE_A", resourceCulture); }
        }

        public static string TOOLTIP_ROLE_ABR_A
        {
            get { return ResourceManager.GetString("TOOLTIP_ROLE_ABR_A", resourceCulture); }
        }

        public static string TOOLTIP_ROLE_ABR_B
        {
            get { return ResourceManager.GetString("TOOLTIP_ROLE_ABR_B", resourceCulture); }
        }

        public static string TOOLTIP_ROLE_B
        {
            get { return ResourceManager.GetString("TOOLTIP_ROLE_B", resourceCulture); }
        }

        public static string TOOLTIP_ROOTTERMS
        {
            get { return ResourceManager.GetString("TOOLTIP_ROOTTERMS", resourceCulture); }
        }

        public static string TOOLTIP_ROTATE
        {
            get { return ResourceManager.GetString("TOOLTIP_ROTATE", resourceCulture); }
        }

        public static string TOOLTIP_SCOPENOTE
        {
            get { return ResourceManager.GetString("TOOLTIP_SCOPENOTE", resourceCulture); }
        }

        public static string TOOLTIP_SHOW_IN_THESAURUS
        {
            get { return ResourceManager.GetString("TOOLTIP_SHOW_IN_THESAURUS", resourceCulture); }
        }

        public static string TOOLTIP_SYMMETRICAL
        {
            get { return ResourceManager.GetString("TOOLTIP_SYMMETRICAL", resourceCulture); }
        }

        public static string TOOLTIP_SYNONYMS
        {
            get { return ResourceManager.GetString("TOOLTIP_SYNONYMS", resourceCulture); }
        }

        public static string TOOLTIP_TERM_FORMAT
        {
            get { return ResourceManager.GetString("TOOLTIP_TERM_FORMAT", resourceCulture); }
        }

        public static string TOOLTIP_TRANSITIVE
        {
            get { return ResourceManager.GetString("TOOLTIP_TRANSITIVE", resourceCulture); }
        }

        public static string TOOLTIP_TYPE
        {
            get { return ResourceManager.GetString("TOOLTIP_TYPE", resourceCulture); }
        }

        public static string TOOLTIP_VERB_TYPE
        {
            get { return ResourceManager.GetString("TOOLTIP_VERB_TYPE", resourceCulture); }
        }

        public static string Tooltip_WhyNotMatching
        {
            get { return ResourceManager.GetString("Tooltip_WhyNotMatching", resourceCulture); }
        }

        public static string TooltipTokenizer
        {
            get { return ResourceManager.GetString("TooltipTokenizer", resourceCulture); }
        }

        public static string TopologySemanticPonderation_Message
        {
            get { return ResourceManager.GetString("TopologySemanticPonderation_Message", resourceCulture); }
        }

        public static string TopologyThreshold_Message
        {
            get { return ResourceManager.GetString("TopologyThreshold_Message", resourceCulture); }
        }

        public static string TraceTypeText
        {
            get { return ResourceManager.GetString("TraceTypeText", resourceCulture); }
        }

        public static string TRANSACTION_COMMITED_OK
        {
            get { return ResourceManager.GetString("TRANSACTION_COMMITED_OK", resourceCulture); }
        }

        public static string TRANSACTION_NOT_COMMITTED
        {
            get { return ResourceManager.GetString("TRANSACTION_NOT_COMMITTED", resourceCulture); }
        }

        public static string Translate
        {
            get { return ResourceManager.GetString("Translate", resourceCulture); }
        }

        public static string TranslateRequirement
        {
            get { return ResourceManager.GetString("TranslateRequirement", resourceCulture); }
        }

        public static System.Drawing.Icon translation
        {
            get
            {
                object obj = ResourceManager.GetObject("translation", resourceCulture);
                return (System.Drawing.Icon)obj;
            }
        }

        public static string TRANSLATION_CANNOT_CREATED
        {
            get { return ResourceManager.GetString("TRANSLATION_CANNOT_CREATED", resourceCulture); }
        }

        public static string TRANSLATION_NOT_FOUND_FORMAT
        {
            get { return ResourceManager.GetString("TRANSLATION_NOT_FOUND_FORMAT", resourceCulture); }
        }

        public static System.Drawing.Bitmap Translation1
        {
            get
            {
                object obj = ResourceManager.GetObject("Translation1", resourceCulture);
                return (System.Drawing.Bitmap)obj;
            }
        }

        public static string TRANSLATIONCANNOTREPEAT
        {
            get { return ResourceManager.GetString("TRANSLATIONCANNOTREPEAT", resourceCulture); }
        }

        public static string TRANSLATIONSFAIL
        {
            get { return ResourceManager.GetString("TRANSLATIONSFAIL", resourceCulture); }
        }

        public static string TranslationTooltip
        {
            get { return ResourceManager.GetString("TranslationTooltip", resourceCulture); }
        }

        public static string TREE_FILTER_ON
        {
            get { return ResourceManager.GetString("TREE_FILTER_ON", resourceCulture); }
        }

        public static string True
        {
            get { return ResourceManager.GetString("True", resourceCulture); }
        }

        public static string Type
        {
            get { return ResourceManager.GetString("Type", resourceCulture); }
        }

        public static string UNABLE_CHANGE_VALIDATIONSYSTEM_MSG
        {
            get { return ResourceManager.GetString("UNABLE_CHANGE_VALIDATIONSYSTEM_MSG", resourceCulture); }
        }

        public static string UNASSIGN_1_TERM_FROM_SEMANTIC_AND_ALL_DESCENDANTS_FORMAT
        {
            get { return ResourceManager.GetString("UNASSIGN_1_TERM_FROM_SEMANTIC_AND_ALL_DESCENDANTS_FORMAT", resourceCulture); }
        }

        public static string UNASSIGN_1_TERM_FROM_SEMANTIC_AND_ALL_DESCENDANTS_OK
        {
            get { return ResourceManager.GetString("UNASSIGN_1_TERM_FROM_SEMANTIC_AND_ALL_DESCENDANTS_OK", resourceCulture); }
        }

        public static string UNASSIGN_1_TERM_FROM_SEMANTIC_FORMAT
        {
            get { return ResourceManager.GetString("UNASSIGN_1_TERM_FROM_SEMANTIC_FORMAT", resourceCulture); }
        }

        public static string UNASSIGN_1_TERM_FROM_SEMANTIC_OK
        {
            get { return ResourceManager.GetString("UNASSIGN_1_TERM_FROM_SEMANTIC_OK", resourceCulture); }
        }

        public static string UNASSIGN_N_TERMS_FROM_SEMANTIC_AND_ALL_DESCENDANS_FORMAT
        {
            get { return ResourceManager.GetString("UNASSIGN_N_TERMS_FROM_SEMANTIC_AND_ALL_DESCENDANS_FORMAT", resourceCulture); }
        }

        public static string UNASSIGN_N_TERMS_FROM_SEMANTIC_AND_ALL_DESCENDANS_OK
        {
            get { return ResourceManager.GetString("UNASSIGN_N_TERMS_FROM_SEMANTIC_AND_ALL_DESCENDANS_OK", resourceCulture); }
        }

        public static string UNASSIGN_N_TERMS_FROM_SEMANTIC_FORMAT
        {
            get { return ResourceManager.GetString("UNASSIGN_N_TERMS_FROM_SEMANTIC_FORMAT", resourceCulture); }
        }

        public static string UNASSIGN_N_TERMS_FROM_SEMANTIC_OK
        {
            get { return ResourceManager.GetString("UNASSIGN_N_TERMS_FROM_SEMANTIC_OK", resourceCulture); }
        }

        public static string UNCLASSIFIED_TERMS_IN_THESAUSURS_QUESTION
        {
            get { return ResourceManager.GetString("UNCLASSIFIED_TERMS_IN_THESAUSURS_QUESTION", resourceCulture); }
        }

        public static string UNCLASSIFIED_TERMS_IN_VOCABULARY_QUESTION
        {
            get { return ResourceManager.GetString("UNCLASSIFIED_TERMS_IN_VOCABULARY_QUESTION", resourceCulture); }
        }

        public static string UnexpectedExceptionMesssage
        {
            get { return ResourceManager.GetString("UnexpectedExceptionMesssage", resourceCulture); }
        }

        public static System.Drawing.Icon UnitedKingdomLanguage
        {
            get
            {
                object obj = ResourceManager.GetObject("UnitedKingdomLanguage", resourceCulture);
                return (System.Drawing.Icon)obj;
            }
        }

        public static string UniversalMessageForDeletePlural
        {
            get { return ResourceManager.GetString("UniversalMessageForDeletePlural", resourceCulture); }
        }

        public static string UniversalMessageForDeleteSingular
        {
            get { return ResourceManager.GetString("UniversalMessageForDeleteSingular", resourceCulture); }
        }

        public static string UNRECOVERABLE_ERROR_FOUND_WHILE_LOADING
        {
            get { return ResourceManager.GetString("UNRECOVERABLE_ERROR_FOUND_WHILE_LOADING", resourceCulture); }
        }

        public static System.Drawing.Bitmap unselect_all32
        {
            get
            {
                object obj = ResourceManager.GetObject("unselect_all32", resourceCulture);
                return (System.Drawing.Bitmap)obj;
            }
        }

        public static System.Drawing.Bitmap Up_16x16
        {
            get
            {
                object obj = ResourceManager.GetObject("Up_16x16", resourceCulture);
                return (System.Drawing.Bitmap)obj;
            }
        }

        public static System.Drawing.Bitmap Up_16x161
        {
            get
            {
                object obj = ResourceManager.GetObject("Up_16x161", resourceCulture);
                return (System.Drawing.Bitmap)obj;
            }
        }

        public static string UPDATE_EXTERNAL_CONNECTOR_ERROR
        {
            get { return ResourceManager.GetString("UPDATE_EXTERNAL_CONNECTOR_ERROR", resourceCulture); }
        }

        public static string UPDATE_EXTERNAL_CONNECTOR_ERROR_FORMAT
        {
            get { return ResourceManager.GetString("UPDATE_EXTERNAL_CONNECTOR_ERROR_FORMAT", resourceCulture); }
        }

        public static string UPDATE_EXTERNAL_CONNECTOR_OK
        {
            get { return ResourceManager.GetString("UPDATE_EXTERNAL_CONNECTOR_OK", resourceCulture); }
        }

        public static string UPDATE_FINISHED
        {
            get { return ResourceManager.GetString("UPDATE_FINISHED", resourceCulture); }
        }

        public static string UPDATE_PREVIEW
        {
            get { return ResourceManager.GetString("UPDATE_PREVIEW", resourceCulture); }
        }

        public static string UPDATE_REPORT_GROUPBOX_HEADER
        {
            get { return ResourceManager.GetString("UPDATE_REPORT_GROUPBOX_HEADER", resourceCulture); }
        }

        public static string UPDATE_STATUS_LABEL
        {
            get { return ResourceManager.GetString("UPDATE_STATUS_LABEL", resourceCulture); }
        }

        public static string UpdateButtonText
        {
            get { return ResourceManager.GetString("UpdateButtonText", resourceCulture); }
        }

        public static string UPDATEQUALITYCHECKER_OK
        {
            get { return ResourceManager.GetString("UPDATEQUALITYCHECKER_OK", resourceCulture); }
        }

        public static System.Drawing.Bitmap upperArrow
        {
            get
            {
                object obj = ResourceManager.GetObject("upperArrow", resourceCulture);
                return (System.Drawing.Bitmap)obj;
            }
        }

        public static string USAGENOTES
        {
            get { return ResourceManager.GetString("USAGENOTES", resourceCulture); }
        }

        public static string USE_SYNONYM_FORMAT
        {
            get { return ResourceManager.GetString("USE_SYNONYM_FORMAT", resourceCulture); }
        }

        public static string USE_TERM_FORMAT
        {
            get { return ResourceManager.GetString("USE_TERM_FORMAT", resourceCulture); }
        }

        public static string User
        {
            get { return ResourceManager.GetString("User", resourceCulture); }
        }

        public static string USER_ROLE
        {
            get { return ResourceManager.GetString("USER_ROLE", resourceCulture); }
        }

        public static string USERS_ALREADY_EXISTS
        {
            get { return ResourceManager.GetString("USERS_ALREADY_EXISTS", resourceCulture); }
        }

        public static System.Drawing.Bitmap users16x16
        {
            get
            {
                object obj = ResourceManager.GetObject("users16x16", resourceCulture);
                return (System.Drawing.Bitmap)obj;
            }
        }

        public static System.Drawing.Bitmap UsersRemove
        {
            get
            {
                object obj = ResourceManager.GetObject("UsersRemove", resourceCulture);
                return (System.Drawing.Bitmap)obj;
            }
        }

        public static string VALIDATE_NAME_BROWSER
        {
            get { return ResourceManager.GetString("VALIDATE_NAME_BROWSER", resourceCulture); }
        }

        public static string VALIDATE_TERM_ALREADY_EXISTS_IN_LANGUAGE_KO_FORMAT
        {
            get { return ResourceManager.GetString("VALIDATE_TERM_ALREADY_EXISTS_IN_LANGUAGE_KO_FORMAT", resourceCulture); }
        }

        public static string VALIDATE_TERM_ALREADY_EXISTS_KO_FORMAT
        {
            get { return ResourceManager.GetString("VALIDATE_TERM_ALREADY_EXISTS_KO_FORMAT", resourceCulture); }
        }

        public static string VALIDATE_TERM_ERROR_GENERIC
        {
            get { return ResourceManager.GetString("VALIDATE_TERM_ERROR_GENERIC", resourceCulture); }
        }

        public static string VALIDATE_URL_EMPTY
        {
            get { return ResourceManager.GetString("VALIDATE_URL_EMPTY", resourceCulture); }
        }

        public static string VALIDATE_URL_ERROR
        {
            get { return ResourceManager.GetString("VALIDATE_URL_ERROR", resourceCulture); }
        }

        public static string VALIDATE_URL_NOT_CONTAINS_TEST
        {
            get { return ResourceManager.GetString("VALIDATE_URL_NOT_CONTAINS_TEST", resourceCulture); }
        }

        public static string ValidateDeletingTermInDeleteTermTag
        {
            get { return ResourceManager.GetString("ValidateDeletingTermInDeleteTermTag", resourceCulture); }
        }

        public static string ValidatingUserCredentials
        {
            get { return ResourceManager.GetString("ValidatingUserCredentials", resourceCulture); }
        }

        public static string VALIDATION_GROUP_NAME_CANNOT_BE_EMPTY
        {
            get { return ResourceManager.GetString("VALIDATION_GROUP_NAME_CANNOT_BE_EMPTY", resourceCulture); }
        }

        public static string VALIDATION_NAME_CANNOT_BE_EMPTY
        {
            get { return ResourceManager.GetString("VALIDATION_NAME_CANNOT_BE_EMPTY", resourceCulture); }
        }

        public static string VALIDATION_RULE_NAME_CANNOT_BE_EMPTY
        {
            get { return ResourceManager.GetString("VALIDATION_RULE_NAME_CANNOT_BE_EMPTY", resourceCulture); }
        }

        public static string VALIDATION_THESAURUS_MAKE_ROOT_TERM_1_TERM_DELETE
        {
            get { return ResourceManager.GetString("VALIDATION_THESAURUS_MAKE_ROOT_TERM_1_TERM_DELETE", resourceCulture); }
        }

        public static string VALIDATION_THESAURUS_MAKE_ROOT_TERM_N_TERM_DELETE
        {
            get { return ResourceManager.GetString("VALIDATION_THESAURUS_MAKE_ROOT_TERM_N_TERM_DELETE", resourceCulture); }
        }

        public static string VALIDATION_THESAURUS_SELECTOR_SELECT_ONLY_ONE_TERM
        {
            get { return ResourceManager.GetString("VALIDATION_THESAURUS_SELECTOR_SELECT_ONLY_ONE_TERM", resourceCulture); }
        }

        public static string VALIDATION_THESAURUS_SELECTOR_SELECT_TERMS_WITH_SAME_ROOT
        {
            get { return ResourceManager.GetString("VALIDATION_THESAURUS_SELECTOR_SELECT_TERMS_WITH_SAME_ROOT", resourceCulture); }
        }

        public static string VALIDATION_VERSION_CANNOT_RANGE
        {
            get { return ResourceManager.GetString("VALIDATION_VERSION_CANNOT_RANGE", resourceCulture); }
        }

        public static System.Drawing.Bitmap Validations
        {
            get
            {
                object obj = ResourceManager.GetObject("Validations", resourceCulture);
                return (System.Drawing.Bitmap)obj;
            }
        }

        public static string VALIDATIONSYSTEM_CHANGED_OK_MSG
        {
            get { return ResourceManager.GetString("VALIDATIONSYSTEM_CHANGED_OK_MSG", resourceCulture); }
        }

        public static string Value
        {
            get { return ResourceManager.GetString("Value", resourceCulture); }
        }

        public static string ValueColumn
        {
            get { return ResourceManager.GetString("ValueColumn", resourceCulture); }
        }

        public static string ValueTypeBoolean
        {
            get { return ResourceManager.GetString("ValueTypeBoolean", resourceCulture); }
        }

        public static string ValueTypeDate
        {
            get { return ResourceManager.GetString("ValueTypeDate", resourceCulture); }
        }

        public static string ValueTypeListOfSlots
        {
            get { return ResourceManager.GetString("ValueTypeListOfSlots", resourceCulture); }
        }

        public static string ValueTypeNoValue
        {
            get { return ResourceManager.GetString("ValueTypeNoValue", resourceCulture); }
        }

        public static string ValueTypeNumber
        {
            get { return ResourceManager.GetString("ValueTypeNumber", resourceCulture); }
        }

        public static string ValueTypeSlot
        {
            get { return ResourceManager.GetString("ValueTypeSlot", resourceCulture); }
        }

        public static string ValueTypeString
        {
            get { return ResourceManager.GetString("ValueTypeString", resourceCulture); }
        }

        public static string ValueTypeTerm
        {
            get { return ResourceManager.GetString("ValueTypeTerm", resourceCulture); }
        }

        public static string ValueTypeYesNo
        {
            get { return ResourceManager.GetString("ValueTypeYesNo", resourceCulture); }
        }

        public static string VerbType
        {
            get { return ResourceManager.GetString("VerbType", resourceCulture); }
        }

        public static string Version
        {
            get { return ResourceManager.GetString("Version", resourceCulture); }
        }

        public static string VersionTitleAndBuildNumberFormat
        {
            get { return ResourceManager.GetString("VersionTitleAndBuildNumberFormat", resourceCulture); }
        }

        public static string VersionTitleFormat
        {
            get { return ResourceManager.GetString("VersionTitleFormat", resourceCulture); }
        }

        public static string VerticalOrientation
        {
            get { return ResourceManager.GetString("VerticalOrientation", resourceCulture); }
        }

        public static System.Drawing.Bitmap video
        {
            get
            {
                object obj = ResourceManager.GetObject("video", resourceCulture);
                return (System.Drawing.Bitmap)obj;
            }
        }

        public static string VIEW_RELATIONSHIP_IN_CURRENT_VIEW_FORMAT
        {
            get { return ResourceManager.GetString("VIEW_RELATIONSHIP_IN_CURRENT_VIEW_FORMAT", resourceCulture); }
        }

        public static string ViewModelCouldNotBeFound
        {
            get { return ResourceManager.GetString("ViewModelCouldNotBeFound", resourceCulture); }
        }

        public static System.Drawing.Bitmap visible_16
        {
            get
            {
                object obj = ResourceManager.GetObject("visible_16", resourceCulture);
                return (System.Drawing.Bitmap)obj;
            }
        }

        public static System.Drawing.Bitmap visible_32
        {
            get
            {
                object obj = ResourceManager.GetObject("visible_32", resourceCulture);
                return (System.Drawing.Bitmap)obj;
            }
        }

        public static string WARN_SAVING_TERM_DISTANCES
        {
            get { return ResourceManager.GetString("WARN_SAVING_TERM_DISTANCES", resourceCulture); }
        }

        public static string Warning
        {
            get { return ResourceManager.GetString("Warning", resourceCulture); }
        }

        public static string WARNING_DELETE_MESSAGE
        {
            get { return ResourceManager.GetString("WARNING_DELETE_MESSAGE", resourceCulture); }
        }

        public static string WARNING_PROPAGATE_BY_XBS_SELECTING_GEN_SPE_IS_EQUAL_TO_PROPAGATE_BY_CHILDREN_FORMAT
        {
            get { return ResourceManager.GetString("WARNING_PROPAGATE_BY_XBS_SELECTING_GEN_SPE_IS_EQUAL_TO_PROPAGATE_BY_CHILDREN_FORMAT", resourceCulture); }
        }

        public static string WARNING_SHOW_FREQUENCIES
        {
            get { return ResourceManager.GetString("WARNING_SHOW_FREQUENCIES", resourceCulture); }
        }

        public static string WarningToContinueWithPreviousStep
        {
            get { return ResourceManager.GetString("WarningToContinueWithPreviousStep", resourceCulture); }
        }

        public static string WebSearch
        {
            get { return ResourceManager.GetString("WebSearch", resourceCulture); }
        }

        public static System.Drawing.Bitmap wildcard
        {
            get
            {
                object obj = ResourceManager.GetObject("wildcard", resourceCulture);
                return (System.Drawing.Bitmap)obj;
            }
        }

        public static string WILDCARD_FORMAT
        {
            get { return ResourceManager.GetString("WILDCARD_FORMAT", resourceCulture); }
        }

        public static System.Drawing.Bitmap wildcard16
        {
            get
            {
                object obj = ResourceManager.GetObject("wildcard16", resourceCulture);
                return (System.Drawing.Bitmap)obj;
            }
        }

        public static string WildcardLabel
        {
            get { return ResourceManager.GetString("WildcardLabel", resourceCulture); }
        }

        public static System.Drawing.Icon wizard
        {
            get
            {
                object obj = ResourceManager.GetObject("wizard", resourceCulture);
                return (System.Drawing.Icon)obj;
            }
        }

        public static string X_CLUSTERS_WILL_BE_SET_TO_Y_TERMS_QUESTION_FORMAT
        {
            get { return ResourceManager.GetString("X_CLUSTERS_WILL_BE_SET_TO_Y_TERMS_QUESTION_FORMAT", resourceCulture); }
        }

        public static string XMLFILTER
        {
            get { return ResourceManager.GetString("XMLFILTER", resourceCulture); }
        }

        public static string Yahoo
        {
            get { return ResourceManager.GetString("Yahoo", resourceCulture); }
        }

        public static System.Drawing.Bitmap yellow_sphere_16
        {
            get
            {
                object obj = ResourceManager.GetObject("yellow_sphere_16", resourceCulture);
                return (System.Drawing.Bitmap)obj;
            }
        }

        public static string YES
        {
            get { return ResourceManager.GetString("YES", resourceCulture); }
        }

        public static string YOU_MUST_SELECT_AN_ELEMENT
        {
            get { return ResourceManager.GetString("YOU_MUST_SELECT_AN_ELEMENT", resourceCulture); }
        }

        public static string YOUR_LOGO_NOT_SAVED
        {
            get { return ResourceManager.GetString("YOUR_LOGO_NOT_SAVED", resourceCulture); }
        }

        public static string YOUR_LOGO_SAVED_OK
        {
            get { return ResourceManager.GetString("YOUR_LOGO_SAVED_OK", resourceCulture); }
        }

        public static string zKEAsymetricPunishment
        {
            get { return ResourceManager.GetString("zKEAsymetricPunishment", resourceCulture); }
        }

        public static string zKEDiferentArtifactTypePunishment
        {
            get { return ResourceManager.GetString("zKEDiferentArtifactTypePunishment", resourceCulture); }
        }

        public static string zKEMaxNumberOfHierachies
        {
            get { return ResourceManager.GetString("zKEMaxNumberOfHierachies", resourceCulture); }
        }

        public static string zKEMaxNumberOfLinks
        {
            get { return ResourceManager.GetString("zKEMaxNumberOfLinks", resourceCulture); }
        }

        public static string zKEs_ActionsPonderation
        {
            get { return ResourceManager.GetString("zKEs_ActionsPonderation", resourceCulture); }
        }

        public static string zKEsPonderation
        {
            get { return ResourceManager.GetString("zKEsPonderation", resourceCulture); }
        }

        public static string zRSHPDifferentTypePunishment
        {
            get { return ResourceManager.GetString("zRSHPDifferentTypePunishment", resourceCulture); }
        }

        public static string zRSHPSemanticPunishmentForSimpleModel
        {
            get { return ResourceManager.GetString("zRSHPSemanticPunishmentForSimpleModel", resourceCulture); }
        }

        public static string zRSHPsPonderation
        {
            get { return ResourceManager.GetString("zRSHPsPonderation", resourceCulture); }
        }

        public static string zSemanticsPonderation1
        {
            get { return ResourceManager.GetString("zSemanticsPonderation1", resourceCulture); }
        }

        public static string zSemanticsPonderation2
        {
            get { return ResourceManager.GetString("zSemanticsPonderation2", resourceCulture); }
        }

        public static string zSemanticsPonderation3
        {
            get { return ResourceManager.GetString("zSemanticsPonderation3", resourceCulture); }
        }

        public static string zTerm_artifactPunishment
        {
            get { return ResourceManager.GetString("zTerm_artifactPunishment", resourceCulture); }
        }

        public static string zTopologyPonderation1
        {
            get { return ResourceManager.GetString("zTopologyPonderation1", resourceCulture); }
        }

        public static string zTopologyPonderation2
        {
            get { return ResourceManager.GetString("zTopologyPonderation2", resourceCulture); }
        }

        public static string zTopologyPonderation3
        {
            get { return ResourceManager.GetString("zTopologyPonderation3", resourceCulture); }
        }
    }
}
