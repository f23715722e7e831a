namespace Cake.DomainReuser.Properties {
    public partial class Resources {

        public static string LanguageColumn {
            get {
                return ResourceManager.GetString("LanguageColumn", resourceCulture);
            }
        }

        public static string Languages {
            get {
                return ResourceManager.GetString("Languages", resourceCulture);
            }
        }

        public static System.Drawing.Icon Languages1 {
            get {
                object obj = ResourceManager.GetObject("Languages1", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        public static System.Drawing.Bitmap LANGUAGES2 {
            get {
                object obj = ResourceManager.GetObject("LANGUAGES2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static string LanguagesLabel {
            get {
                return ResourceManager.GetString("LanguagesLabel", resourceCulture);
            }
        }

        public static string LanguagesManagement {
            get {
                return ResourceManager.GetString("LanguagesManagement", resourceCulture);
            }
        }

        public static string LANGUAGEWITHTERMS {
            get {
                return ResourceManager.GetString("LANGUAGEWITHTERMS", resourceCulture);
            }
        }

        public static System.Drawing.Bitmap languague16x16 {
            get {
                object obj = ResourceManager.GetObject("languague16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static string LATEST_UPDATE_ON_2_FORMAT {
            get {
                return ResourceManager.GetString("LATEST_UPDATE_ON_2_FORMAT", resourceCulture);
            }
        }

        public static string LATEST_UPDATE_ON_FORMAT {
            get {
                return ResourceManager.GetString("LATEST_UPDATE_ON_FORMAT", resourceCulture);
            }
        }

        public static string LIB_CANNOT_PREPARE_FOR_LIBRARY_DUE_TO_CHANGES_ON_ENGINE {
            get {
                return ResourceManager.GetString("LIB_CANNOT_PREPARE_FOR_LIBRARY_DUE_TO_CHANGES_ON_ENGINE", resourceCulture);
            }
        }

        public static string LIB_CONFIRMATION_TO_EMPTY_LIBRARY {
            get {
                return ResourceManager.GetString("LIB_CONFIRMATION_TO_EMPTY_LIBRARY", resourceCulture);
            }
        }

        public static string LIB_GENERATE_REPORT_HEADER {
            get {
                return ResourceManager.GetString("LIB_GENERATE_REPORT_HEADER", resourceCulture);
            }
        }

        public static string LIB_IMPORT_REPORT_FORM_TITLE {
            get {
                return ResourceManager.GetString("LIB_IMPORT_REPORT_FORM_TITLE", resourceCulture);
            }
        }

        public static string LIB_IMPORT_REPORT_HEADER {
            get {
                return ResourceManager.GetString("LIB_IMPORT_REPORT_HEADER", resourceCulture);
            }
        }

        public static string LIB_PREPARE_FOR_LIBRARY_ERROR {
            get {
                return ResourceManager.GetString("LIB_PREPARE_FOR_LIBRARY_ERROR", resourceCulture);
            }
        }

        public static string LIB_PREPARE_FOR_LIBRARY_OK {
            get {
                return ResourceManager.GetString("LIB_PREPARE_FOR_LIBRARY_OK", resourceCulture);
            }
        }

        public static string LIB_PREPARING_ENGINE_TO_BE_A_LIBRARY {
            get {
                return ResourceManager.GetString("LIB_PREPARING_ENGINE_TO_BE_A_LIBRARY", resourceCulture);
            }
        }

        public static string LibrariesNumberLabel {
            get {
                return ResourceManager.GetString("LibrariesNumberLabel", resourceCulture);
            }
        }

        public static string LICENSE_CHANGE_RESTART {
            get {
                return ResourceManager.GetString("LICENSE_CHANGE_RESTART", resourceCulture);
            }
        }

        public static string LICENSE_CONNECTION_LOST {
            get {
                return ResourceManager.GetString("LICENSE_CONNECTION_LOST", resourceCulture);
            }
        }

        public static string LICENSE_INVALID_OR_EMPTY {
            get {
                return ResourceManager.GetString("LICENSE_INVALID_OR_EMPTY", resourceCulture);
            }
        }

        public static string LICENSE_SOURCE_NOT_FOUND {
            get {
                return ResourceManager.GetString("LICENSE_SOURCE_NOT_FOUND", resourceCulture);
            }
        }

        public static string LICENSE_TEST_FAIL {
            get {
                return ResourceManager.GetString("LICENSE_TEST_FAIL", resourceCulture);
            }
        }

        public static string LICENSE_TEST_LICENSE_CONFIG_NOT_FOUND_ERROR {
            get {
                return ResourceManager.GetString("LICENSE_TEST_LICENSE_CONFIG_NOT_FOUND_ERROR", resourceCulture);
            }
        }

        public static string LICENSE_TEST_OK {
            get {
                return ResourceManager.GetString("LICENSE_TEST_OK", resourceCulture);
            }
        }

        public static string LICENSE_TEST_UNABLE_TO_SET_CONFIG_ERROR {
            get {
                return ResourceManager.GetString("LICENSE_TEST_UNABLE_TO_SET_CONFIG_ERROR", resourceCulture);
            }
        }

        public static string LinkAdded {
            get {
                return ResourceManager.GetString("LinkAdded", resourceCulture);
            }
        }

        public static string LinkRemoved {
            get {
                return ResourceManager.GetString("LinkRemoved", resourceCulture);
            }
        }

        public static string ListExeptionTermSubstitutes {
            get {
                return ResourceManager.GetString("ListExeptionTermSubstitutes", resourceCulture);
            }
        }

        public static string ListLinksBetweenSlotsCannotBeFound {
            get {
                return ResourceManager.GetString("ListLinksBetweenSlotsCannotBeFound", resourceCulture);
            }
        }

        public static string ListOfOptionalSlot {
            get {
                return ResourceManager.GetString("ListOfOptionalSlot", resourceCulture);
            }
        }

        public static string ListOfSecuencialSlot {
            get {
                return ResourceManager.GetString("ListOfSecuencialSlot", resourceCulture);
            }
        }

        public static string ListOfSlot {
            get {
                return ResourceManager.GetString("ListOfSlot", resourceCulture);
            }
        }

        public static string LOAD_1_KNOWLEDGE_INTERFACE_QUESTION {
            get {
                return ResourceManager.GetString("LOAD_1_KNOWLEDGE_INTERFACE_QUESTION", resourceCulture);
            }
        }

        public static string LOAD_EXTERNAL_CONNECTOR_OK {
            get {
                return ResourceManager.GetString("LOAD_EXTERNAL_CONNECTOR_OK", resourceCulture);
            }
        }

        public static string LOAD_EXTERNAL_CONNECTOR_OK_FORMAT {
            get {
                return ResourceManager.GetString("LOAD_EXTERNAL_CONNECTOR_OK_FORMAT", resourceCulture);
            }
        }

        public static string LOAD_N_KNOWLEDGE_INTERFACE_QUESTION_FORMAT {
            get {
                return ResourceManager.GetString("LOAD_N_KNOWLEDGE_INTERFACE_QUESTION_FORMAT", resourceCulture);
            }
        }

        public static string LOAD_RTF_WITHOUT_FORMAT_QUESTION {
            get {
                return ResourceManager.GetString("LOAD_RTF_WITHOUT_FORMAT_QUESTION", resourceCulture);
            }
        }

        public static string LOAD_TOP_TERM_COMBOBOX {
            get {
                return ResourceManager.GetString("LOAD_TOP_TERM_COMBOBOX", resourceCulture);
            }
        }

        public static string Loading {
            get {
                return ResourceManager.GetString("Loading", resourceCulture);
            }
        }

        public static string Loading_Blank_Option {
            get {
                return ResourceManager.GetString("Loading_Blank_Option", resourceCulture);
            }
        }

        public static string Loading_BoilerPlate {
            get {
                return ResourceManager.GetString("Loading_BoilerPlate", resourceCulture);
            }
        }

        public static string Loading_New_Option {
            get {
                return ResourceManager.GetString("Loading_New_Option", resourceCulture);
            }
        }

        public static string LOADING_NORMALIZER_INFORMATION {
            get {
                return ResourceManager.GetString("LOADING_NORMALIZER_INFORMATION", resourceCulture);
            }
        }

        public static string Loading_Pattern {
            get {
                return ResourceManager.GetString("Loading_Pattern", resourceCulture);
            }
        }

        public static string LOADING_TOKENIZER_INFORMATION {
            get {
                return ResourceManager.GetString("LOADING_TOKENIZER_INFORMATION", resourceCulture);
            }
        }

        public static string LoadingBusinessLayer {
            get {
                return ResourceManager.GetString("LoadingBusinessLayer", resourceCulture);
            }
        }

        public static string LoadingConnectionForm {
            get {
                return ResourceManager.GetString("LoadingConnectionForm", resourceCulture);
            }
        }

        public static string LoadingEngine {
            get {
                return ResourceManager.GetString("LoadingEngine", resourceCulture);
            }
        }

        public static string LoadingFromDatabase {
            get {
                return ResourceManager.GetString("LoadingFromDatabase", resourceCulture);
            }
        }

        public static string LoadingFromExcel {
            get {
                return ResourceManager.GetString("LoadingFromExcel", resourceCulture);
            }
        }

        public static string LoadingFromExcel_Format {
            get {
                return ResourceManager.GetString("LoadingFromExcel_Format", resourceCulture);
            }
        }

        public static string LoadingInitialArtifactsForZaldatix {
            get {
                return ResourceManager.GetString("LoadingInitialArtifactsForZaldatix", resourceCulture);
            }
        }

        public static string LoadingLibrary {
            get {
                return ResourceManager.GetString("LoadingLibrary", resourceCulture);
            }
        }

        public static string LoadingLicense {
            get {
                return ResourceManager.GetString("LoadingLicense", resourceCulture);
            }
        }

        public static string LOCUTION_ALREADY_EXISTS {
            get {
                return ResourceManager.GetString("LOCUTION_ALREADY_EXISTS", resourceCulture);
            }
        }

        public static string Locutions {
            get {
                return ResourceManager.GetString("Locutions", resourceCulture);
            }
        }

        public static string LOG_EMPTY {
            get {
                return ResourceManager.GetString("LOG_EMPTY", resourceCulture);
            }
        }

        public static string LOGIN_INCORRECT {
            get {
                return ResourceManager.GetString("LOGIN_INCORRECT", resourceCulture);
            }
        }

        public static string LOOP_CONTROL_DISABLE_PATTERNS_ERROR {
            get {
                return ResourceManager.GetString("LOOP_CONTROL_DISABLE_PATTERNS_ERROR", resourceCulture);
            }
        }

        public static string LOOP_CONTROL_DISABLE_PATTERNS_OK {
            get {
                return ResourceManager.GetString("LOOP_CONTROL_DISABLE_PATTERNS_OK", resourceCulture);
            }
        }

        public static string LOOP_CONTROL_DISABLE_PATTERNS_QUESTION_FORMAT {
            get {
                return ResourceManager.GetString("LOOP_CONTROL_DISABLE_PATTERNS_QUESTION_FORMAT", resourceCulture);
            }
        }

        public static string LOOP_CONTROL_LOOP_PATTERN_NAME_FORMAT {
            get {
                return ResourceManager.GetString("LOOP_CONTROL_LOOP_PATTERN_NAME_FORMAT", resourceCulture);
            }
        }

        public static string LOOP_FOUND_IN_ANY_GROUP_FORMAT {
            get {
                return ResourceManager.GetString("LOOP_FOUND_IN_ANY_GROUP_FORMAT", resourceCulture);
            }
        }

        public static string LOOP_FOUND_WITH_TRACE_FORMAT {
            get {
                return ResourceManager.GetString("LOOP_FOUND_WITH_TRACE_FORMAT", resourceCulture);
            }
        }

        public static string LOOP_NOT_FOUND_FORMAT {
            get {
                return ResourceManager.GetString("LOOP_NOT_FOUND_FORMAT", resourceCulture);
            }
        }

        public static string LOOP_NOT_FOUND_IN_ANY_GROUP_FORMAT {
            get {
                return ResourceManager.GetString("LOOP_NOT_FOUND_IN_ANY_GROUP_FORMAT", resourceCulture);
            }
        }

        public static System.Drawing.Bitmap lowerArrow {
            get {
                object obj = ResourceManager.GetObject("lowerArrow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static string MailDomain {
            get {
                return ResourceManager.GetString("MailDomain", resourceCulture);
            }
        }

        public static string MAIN_CLASSIFICATION_CODE_HISTORY_LINE_FORMAT {
            get {
                return ResourceManager.GetString("MAIN_CLASSIFICATION_CODE_HISTORY_LINE_FORMAT", resourceCulture);
            }
        }

        public static string MAKE_ROOT_ITEM_QUESTION_FORMAT {
            get {
                return ResourceManager.GetString("MAKE_ROOT_ITEM_QUESTION_FORMAT", resourceCulture);
            }
        }

        public static string MakeRootTerm {
            get {
                return ResourceManager.GetString("MakeRootTerm", resourceCulture);
            }
        }

        public static string MakeRootTermTag {
            get {
                return ResourceManager.GetString("MakeRootTermTag", resourceCulture);
            }
        }

        public static string MAX_LOADING_ATTEMPTS_LIMIT_REACHED {
            get {
                return ResourceManager.GetString("MAX_LOADING_ATTEMPTS_LIMIT_REACHED", resourceCulture);
            }
        }

        public static string MaxNumberOfAcceptedArtifacts {
            get {
                return ResourceManager.GetString("MaxNumberOfAcceptedArtifacts", resourceCulture);
            }
        }

        public static string MaxNumberOfArtifactsBeforeNotify {
            get {
                return ResourceManager.GetString("MaxNumberOfArtifactsBeforeNotify", resourceCulture);
            }
        }

        public static string MaxNumberOfArtifactsInMemoryForRetrieval {
            get {
                return ResourceManager.GetString("MaxNumberOfArtifactsInMemoryForRetrieval", resourceCulture);
            }
        }

        public static string MaxNumberOfArtifactsToProcessInRetrieval {
            get {
                return ResourceManager.GetString("MaxNumberOfArtifactsToProcessInRetrieval", resourceCulture);
            }
        }

        public static string Mayor {
            get {
                return ResourceManager.GetString("Mayor", resourceCulture);
            }
        }

        public static string MayorOrEquals {
            get {
                return ResourceManager.GetString("MayorOrEquals", resourceCulture);
            }
        }

        public static string Menor {
            get {
                return ResourceManager.GetString("Menor", resourceCulture);
            }
        }

        public static string MenorOrEquals {
            get {
                return ResourceManager.GetString("MenorOrEquals", resourceCulture);
            }
        }

        public static string MergeTerm {
            get {
                return ResourceManager.GetString("MergeTerm", resourceCulture);
            }
        }

        public static string MessageForUser {
            get {
                return ResourceManager.GetString("MessageForUser", resourceCulture);
            }
        }

        public static string MetaData {
            get {
                return ResourceManager.GetString("MetaData", resourceCulture);
            }
        }

        public static string METADATA_COMMIT_CONFIRMATION_MESSAGE {
            get {
                return ResourceManager.GetString("METADATA_COMMIT_CONFIRMATION_MESSAGE", resourceCulture);
            }
        }

        public static string MetadataGroupboxHeader {
            get {
                return ResourceManager.GetString("MetadataGroupboxHeader", resourceCulture);
            }
        }

        public static System.Drawing.Bitmap Metaproperties {
            get {
                object obj = ResourceManager.GetObject("Metaproperties", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static string MetaProperty {
            get {
                return ResourceManager.GetString("MetaProperty", resourceCulture);
            }
        }

        public static string Metas {
            get {
                return ResourceManager.GetString("Metas", resourceCulture);
            }
        }

        public static string METAS_NUMBER_FORMAT {
            get {
                return ResourceManager.GetString("METAS_NUMBER_FORMAT", resourceCulture);
            }
        }

        public static string MetricDeleted {
            get {
                return ResourceManager.GetString("MetricDeleted", resourceCulture);
            }
        }

        public static string MigratingDatabaseSchema {
            get {
                return ResourceManager.GetString("MigratingDatabaseSchema", resourceCulture);
            }
        }

        public static string MigratingDatabaseVersion {
            get {
                return ResourceManager.GetString("MigratingDatabaseVersion", resourceCulture);
            }
        }

        public static string MinLinksSLOTs {
            get {
                return ResourceManager.GetString("MinLinksSLOTs", resourceCulture);
            }
        }

        public static string MINUTE_1 {
            get {
                return ResourceManager.GetString("MINUTE_1", resourceCulture);
            }
        }

        public static string MINUTE_N_FORMAT {
            get {
                return ResourceManager.GetString("MINUTE_N_FORMAT", resourceCulture);
            }
        }

        public static string MixedValue {
            get {
                return ResourceManager.GetString("MixedValue", resourceCulture);
            }
        }

        public static string MODEL_ARTIFACT_DELETE_QUESTION {
            get {
                return ResourceManager.GetString("MODEL_ARTIFACT_DELETE_QUESTION", resourceCulture);
            }
        }

        public static string MODEL_TERM_DELETE_QUESTION {
            get {
                return ResourceManager.GetString("MODEL_TERM_DELETE_QUESTION", resourceCulture);
            }
        }

        public static string MODIFIED_THESAURUS_TERM_INFORMATION {
            get {
                return ResourceManager.GetString("MODIFIED_THESAURUS_TERM_INFORMATION", resourceCulture);
            }
        }

        public static string MONGO_RESULTS {
            get {
                return ResourceManager.GetString("MONGO_RESULTS", resourceCulture);
            }
        }

        public static string MongoDocumentType_DefaultNumberComboBox {
            get {
                return ResourceManager.GetString("MongoDocumentType_DefaultNumberComboBox", resourceCulture);
            }
        }

        public static System.Drawing.Bitmap Move {
            get {
                object obj = ResourceManager.GetObject("Move", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static string MULTI_LANGUAGE_CONFIGURATION {
            get {
                return ResourceManager.GetString("MULTI_LANGUAGE_CONFIGURATION", resourceCulture);
            }
        }

        public static string MULTIPLY_ALL_GROUP_WEIGHTS_QUESTION_FORMAT {
            get {
                return ResourceManager.GetString("MULTIPLY_ALL_GROUP_WEIGHTS_QUESTION_FORMAT", resourceCulture);
            }
        }

        public static string MULTIPLY_ALL_PATTERN_WEIGHTS_ERROR {
            get {
                return ResourceManager.GetString("MULTIPLY_ALL_PATTERN_WEIGHTS_ERROR", resourceCulture);
            }
        }

        public static string MULTIPLY_ALL_PATTERN_WEIGHTS_QUESTION_FORMAT {
            get {
                return ResourceManager.GetString("MULTIPLY_ALL_PATTERN_WEIGHTS_QUESTION_FORMAT", resourceCulture);
            }
        }

        public static string MULTIPLY_ALL_PATTERN_WEIGHTS_SUCCESS {
            get {
                return ResourceManager.GetString("MULTIPLY_ALL_PATTERN_WEIGHTS_SUCCESS", resourceCulture);
            }
        }

        public static string MUST_BE_SELECT_ANY_PROCESS_TO_GENERATE_TERMS {
            get {
                return ResourceManager.GetString("MUST_BE_SELECT_ANY_PROCESS_TO_GENERATE_TERMS", resourceCulture);
            }
        }

        public static string MUST_BE_SELECT_ANY_TERM_TO_SEND {
            get {
                return ResourceManager.GetString("MUST_BE_SELECT_ANY_TERM_TO_SEND", resourceCulture);
            }
        }

        public static string MUST_BE_SELECT_PATTERN_SLOT_IN_PATTERN {
            get {
                return ResourceManager.GetString("MUST_BE_SELECT_PATTERN_SLOT_IN_PATTERN", resourceCulture);
            }
        }

        public static string MUST_BE_SELECTED_AT_LEAST_ONE_OPTION_FROM_IMPORT {
            get {
                return ResourceManager.GetString("MUST_BE_SELECTED_AT_LEAST_ONE_OPTION_FROM_IMPORT", resourceCulture);
            }
        }

        public static string MUST_BE_SELECTED_INDEXED_FORMALIZATION {
            get {
                return ResourceManager.GetString("MUST_BE_SELECTED_INDEXED_FORMALIZATION", resourceCulture);
            }
        }

        public static string MyLibrary_CannotCopy {
            get {
                return ResourceManager.GetString("MyLibrary_CannotCopy", resourceCulture);
            }
        }

        public static string MyLibrary_CannotCopyFile {
            get {
                return ResourceManager.GetString("MyLibrary_CannotCopyFile", resourceCulture);
            }
        }

        public static string MyLibrary_CannotCopyFileToTempPath_Format {
            get {
                return ResourceManager.GetString("MyLibrary_CannotCopyFileToTempPath_Format", resourceCulture);
            }
        }

        public static string MyLibrary_CannotCreateEngine {
            get {
                return ResourceManager.GetString("MyLibrary_CannotCreateEngine", resourceCulture);
            }
        }

        public static string MyLibrary_CannotCreateEngineWhenImporting {
            get {
                return ResourceManager.GetString("MyLibrary_CannotCreateEngineWhenImporting", resourceCulture);
            }
        }

        public static string MyLibrary_CannotGenerateLibrary_Exception {
            get {
                return ResourceManager.GetString("MyLibrary_CannotGenerateLibrary_Exception", resourceCulture);
            }
        }

        public static string MyLibrary_CannotImportLibrary_Exception {
            get {
                return ResourceManager.GetString("MyLibrary_CannotImportLibrary_Exception", resourceCulture);
            }
        }

        public static string MyLibrary_Current_Format {
            get {
                return ResourceManager.GetString("MyLibrary_Current_Format", resourceCulture);
            }
        }

        public static string MyLibrary_Default {
            get {
                return ResourceManager.GetString("MyLibrary_Default", resourceCulture);
            }
        }

        public static string MyLibrary_Error_CompressingFile {
            get {
                return ResourceManager.GetString("MyLibrary_Error_CompressingFile", resourceCulture);
            }
        }

        public static string MyLibrary_Error_SetLibDef {
            get {
                return ResourceManager.GetString("MyLibrary_Error_SetLibDef", resourceCulture);
            }
        }

        public static string MyLibrary_ExceptionWhenTryingToLoadCertificateEngine {
            get {
                return ResourceManager.GetString("MyLibrary_ExceptionWhenTryingToLoadCertificateEngine", resourceCulture);
            }
        }

        public static string MyLibrary_ExceptionWhenTryingToLoadCertificateEngineToCreate {
            get {
                return ResourceManager.GetString("MyLibrary_ExceptionWhenTryingToLoadCertificateEngineToCreate", resourceCulture);
            }
        }

        public static string MyLibrary_ImportError {
            get {
                return ResourceManager.GetString("MyLibrary_ImportError", resourceCulture);
            }
        }

        public static string MyLibrary_ImportError_Format {
            get {
                return ResourceManager.GetString("MyLibrary_ImportError_Format", resourceCulture);
            }
        }

        public static string MyLibrary_ImportSuccessful {
            get {
                return ResourceManager.GetString("MyLibrary_ImportSuccessful", resourceCulture);
            }
        }

        public static string MyLibrary_NoLibDef {
            get {
                return ResourceManager.GetString("MyLibrary_NoLibDef", resourceCulture);
            }
        }

        public static string MyLibrary_OverwrittenSuccessful {
            get {
                return ResourceManager.GetString("MyLibrary_OverwrittenSuccessful", resourceCulture);
            }
        }

        public static string MyLibrary_OverwrittenSuccessfulButCouldNotDeletePreviousLibFormat {
            get {
                return ResourceManager.GetString("MyLibrary_OverwrittenSuccessfulButCouldNotDeletePreviousLibFormat", resourceCulture);
            }
        }

        public static string MyLibrary_Successful_Format {
            get {
                return ResourceManager.GetString("MyLibrary_Successful_Format", resourceCulture);
            }
        }

        public static string NAME_INCORRECT {
            get {
                return ResourceManager.GetString("NAME_INCORRECT", resourceCulture);
            }
        }

        public static string NEEDREGISTERASQUALITYCHECKER {
            get {
                return ResourceManager.GetString("NEEDREGISTERASQUALITYCHECKER", resourceCulture);
            }
        }

        public static string NEEDREGISTERASQUALITYCHECKERAGAIN {
            get {
                return ResourceManager.GetString("NEEDREGISTERASQUALITYCHECKERAGAIN", resourceCulture);
            }
        }

        public static string NEEDS_ON_DEMAND_CALCULATION {
            get {
                return ResourceManager.GetString("NEEDS_ON_DEMAND_CALCULATION", resourceCulture);
            }
        }

        public static string NEW_CONFIGURATION_RETRIEVAL_V60_CREATED {
            get {
                return ResourceManager.GetString("NEW_CONFIGURATION_RETRIEVAL_V60_CREATED", resourceCulture);
            }
        }

        public static string NEW_CONFIGURATION_V60_CREATED {
            get {
                return ResourceManager.GetString("NEW_CONFIGURATION_V60_CREATED", resourceCulture);
            }
        }

        public static string NEW_INDEXING_CONFIGURATION_SET_SUCCESSFULLY_FORMAT {
            get {
                return ResourceManager.GetString("NEW_INDEXING_CONFIGURATION_SET_SUCCESSFULLY_FORMAT", resourceCulture);
            }
        }

        public static string NEW_RETRIEVAL_CONFIGURATION_SET_SUCCESSFULLY_FORMAT {
            get {
                return ResourceManager.GetString("NEW_RETRIEVAL_CONFIGURATION_SET_SUCCESSFULLY_FORMAT", resourceCulture);
            }
        }

        public static string NEW_TERM_SUGGESTION_REJECTED_FORMAT {
            get {
                return ResourceManager.GetString("NEW_TERM_SUGGESTION_REJECTED_FORMAT", resourceCulture);
            }
        }

        public static string NewAdminUserCreated_Format {
            get {
                return ResourceManager.GetString("NewAdminUserCreated_Format", resourceCulture);
            }
        }

        public static string NewElement {
            get {
                return ResourceManager.GetString("NewElement", resourceCulture);
            }
        }

        public static string NewerVersionReleased {
            get {
                return ResourceManager.GetString("NewerVersionReleased", resourceCulture);
            }
        }

        public static string NO {
            get {
                return ResourceManager.GetString("NO", resourceCulture);
            }
        }

        public static string NO_AFFIX_SELECTED {
            get {
                return ResourceManager.GetString("NO_AFFIX_SELECTED", resourceCulture);
            }
        }

        public static string NO_ARTIFACT_TYPE_SELECTED {
            get {
                return ResourceManager.GetString("NO_ARTIFACT_TYPE_SELECTED", resourceCulture);
            }
        }

        public static string NO_CHANGES {
            get {
                return ResourceManager.GetString("NO_CHANGES", resourceCulture);
            }
        }

        public static string NO_CLUSTER_SELECTED {
            get {
                return ResourceManager.GetString("NO_CLUSTER_SELECTED", resourceCulture);
            }
        }

        public static string NO_DICTIONARY {
            get {
                return ResourceManager.GetString("NO_DICTIONARY", resourceCulture);
            }
        }

        public static string No_Example_Of_Term_When_There_Is_A_Root_Term {
            get {
                return ResourceManager.GetString("No_Example_Of_Term_When_There_Is_A_Root_Term", resourceCulture);
            }
        }

        public static string No_Example_Of_Term_When_There_Is_A_Root_Term_In_View_Format {
            get {
                return ResourceManager.GetString("No_Example_Of_Term_When_There_Is_A_Root_Term_In_View_Format", resourceCulture);
            }
        }

        public static string NO_FILTER_SELECTED {
            get {
                return ResourceManager.GetString("NO_FILTER_SELECTED", resourceCulture);
            }
        }

        public static string NO_GRAMMATICAL_SELECTED {
            get {
                return ResourceManager.GetString("NO_GRAMMATICAL_SELECTED", resourceCulture);
            }
        }

        public static string NO_INDEXING_ENVIRONMENT_SELECTED {
            get {
                return ResourceManager.GetString("NO_INDEXING_ENVIRONMENT_SELECTED", resourceCulture);
            }
        }

        public static string NO_INFERENCE_RULE_GROUP_SELECTED_FORMAT {
            get {
                return ResourceManager.GetString("NO_INFERENCE_RULE_GROUP_SELECTED_FORMAT", resourceCulture);
            }
        }

        public static string NO_INFERENCE_RULE_SELECTED_FORMAT {
            get {
                return ResourceManager.GetString("NO_INFERENCE_RULE_SELECTED_FORMAT", resourceCulture);
            }
        }

        public static string NO_ISSUES_IN_CONSOLIDATION {
            get {
                return ResourceManager.GetString("NO_ISSUES_IN_CONSOLIDATION", resourceCulture);
            }
        }

        public static string NO_LANGUAGES_CONFIGURED_FOR_TRANSLATION_CLICK_TO_EDIT {
            get {
                return ResourceManager.GetString("NO_LANGUAGES_CONFIGURED_FOR_TRANSLATION_CLICK_TO_EDIT", resourceCulture);
            }
        }

        public static string NO_LIMIT {
            get {
                return ResourceManager.GetString("NO_LIMIT", resourceCulture);
            }
        }

        public static string NO_METAPROPERTY_NAME_SELECTED {
            get {
                return ResourceManager.GetString("NO_METAPROPERTY_NAME_SELECTED", resourceCulture);
            }
        }

        public static string No_Name {
            get {
                return ResourceManager.GetString("No_Name", resourceCulture);
            }
        }

        public static string NO_PATTERN_SELECTED {
            get {
                return ResourceManager.GetString("NO_PATTERN_SELECTED", resourceCulture);
            }
        }

        public static string NO_PENDING_TERMS_TO_CONSOLIDATE {
            get {
                return ResourceManager.GetString("NO_PENDING_TERMS_TO_CONSOLIDATE", resourceCulture);
            }
        }

        public static string NO_PREVIOUS_RELEASE_FOR_CONTACT_POINTS {
            get {
                return ResourceManager.GetString("NO_PREVIOUS_RELEASE_FOR_CONTACT_POINTS", resourceCulture);
            }
        }

        public static string NO_RELATED_TERM_FOUND {
            get {
                return ResourceManager.GetString("NO_RELATED_TERM_FOUND", resourceCulture);
            }
        }

        public static string NO_RESULTS_FOR_THIS_WORD {
            get {
                return ResourceManager.GetString("NO_RESULTS_FOR_THIS_WORD", resourceCulture);
            }
        }

        public static string NO_SELECTED_SEMANTIC {
            get {
                return ResourceManager.GetString("NO_SELECTED_SEMANTIC", resourceCulture);
            }
        }

        public static string NO_SELECTED_TERM_TAG {
            get {
                return ResourceManager.GetString("NO_SELECTED_TERM_TAG", resourceCulture);
            }
        }

        public static string NO_SLOT_SELECTED {
            get {
                return ResourceManager.GetString("NO_SLOT_SELECTED", resourceCulture);
            }
        }

        public static string NO_STEAMING_RULE_SELECTED {
            get {
                return ResourceManager.GetString("NO_STEAMING_RULE_SELECTED", resourceCulture);
            }
        }

        public static string NO_SUGGESTION_SELECTED {
            get {
                return ResourceManager.GetString("NO_SUGGESTION_SELECTED", resourceCulture);
            }
        }

        public static string NO_SUMMARY {
            get {
                return ResourceManager.GetString("NO_SUMMARY", resourceCulture);
            }
        }

        public static string NO_TERM_SELECTED {
            get {
                return ResourceManager.GetString("NO_TERM_SELECTED", resourceCulture);
            }
        }
    }
}
