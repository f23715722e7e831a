namespace Garravik.RmsConnectionManager.My.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // Esta clase fue generada automáticamente por la clase StronglyTypedResourceBuilder
    // a través de una herramienta como ResGen o Visual Studio.
    // Para agregar o quitar un miembro, edite el archivo .ResX y, a continuación, vuelva a ejecutar ResGen
    // con la opción /str o recompile su proyecto de VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::Microsoft.VisualBasic.HideModuleNameAttribute()]
    public sealed class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Garravik.RmsConnectionManager.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Reemplaza la propiedad CurrentUICulture del subproceso actual para todas las
        ///   búsquedas de recursos mediante esta clase de recurso fuertemente tipado.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static System.Drawing.Bitmap _stop {
            get {
                object obj = ResourceManager.GetObject("stop", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string A_ROOT_PATH_SELECTED_CONTINUE_QUESTION {
            get {
                return ResourceManager.GetString("A_ROOT_PATH_SELECTED_CONTINUE_QUESTION", resourceCulture);
            }
        }
        
        public static string A_ROOT_PATH_SELECTED_CONTINUE_QUESTION1 {
            get {
                return ResourceManager.GetString("A_ROOT_PATH_SELECTED_CONTINUE_QUESTION1", resourceCulture);
            }
        }
        
        public static string ABOUT_US_COULD_NOT_BE_SHOWN {
            get {
                return ResourceManager.GetString("ABOUT_US_COULD_NOT_BE_SHOWN", resourceCulture);
            }
        }
        
        public static string AboutTitleFormat {
            get {
                return ResourceManager.GetString("AboutTitleFormat", resourceCulture);
            }
        }
        
        public static string ACCEPT {
            get {
                return ResourceManager.GetString("ACCEPT", resourceCulture);
            }
        }
        
        public static string ACCESS_FILTER {
            get {
                return ResourceManager.GetString("ACCESS_FILTER", resourceCulture);
            }
        }
        
        public static string AccessQualityServerPathFormat {
            get {
                return ResourceManager.GetString("AccessQualityServerPathFormat", resourceCulture);
            }
        }
        
        public static string AccessQualityServerPathFormat1 {
            get {
                return ResourceManager.GetString("AccessQualityServerPathFormat1", resourceCulture);
            }
        }
        
        public static string ACRONYM {
            get {
                return ResourceManager.GetString("ACRONYM", resourceCulture);
            }
        }
        
        public static string ActiveDirectoryValidationSystem {
            get {
                return ResourceManager.GetString("ActiveDirectoryValidationSystem", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap add {
            get {
                object obj = ResourceManager.GetObject("add", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap add1 {
            get {
                object obj = ResourceManager.GetObject("add1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap add16 {
            get {
                object obj = ResourceManager.GetObject("add16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap add2 {
            get {
                object obj = ResourceManager.GetObject("add2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string ADMINISTRATOR_PRIVILEGES_NEEDED {
            get {
                return ResourceManager.GetString("ADMINISTRATOR_PRIVILEGES_NEEDED", resourceCulture);
            }
        }
        
        public static string ALL_CONNECTIONS_HAVE_BEEN_DELETED_SUCCESSFULLY {
            get {
                return ResourceManager.GetString("ALL_CONNECTIONS_HAVE_BEEN_DELETED_SUCCESSFULLY", resourceCulture);
            }
        }
        
        public static string ALL_CONNECTIONS_HAVE_BEEN_IMPORTED_SUCCESSFULLY {
            get {
                return ResourceManager.GetString("ALL_CONNECTIONS_HAVE_BEEN_IMPORTED_SUCCESSFULLY", resourceCulture);
            }
        }
        
        public static string ALL_METRICS_ASSESSMENT {
            get {
                return ResourceManager.GetString("ALL_METRICS_ASSESSMENT", resourceCulture);
            }
        }
        
        public static System.Drawing.Icon AllFolder {
            get {
                object obj = ResourceManager.GetObject("AllFolder", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        public static string ALREADY_CHECK_OUT_Format {
            get {
                return ResourceManager.GetString("ALREADY_CHECK_OUT_Format", resourceCulture);
            }
        }
        
        public static string ALREADY_CHECK_OUTs_Format {
            get {
                return ResourceManager.GetString("ALREADY_CHECK_OUTs_Format", resourceCulture);
            }
        }
        
        public static string AMBIGUOUS_SENTENCE {
            get {
                return ResourceManager.GetString("AMBIGUOUS_SENTENCE", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap AmbiguousTerms {
            get {
                object obj = ResourceManager.GetObject("AmbiguousTerms", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Artifact {
            get {
                object obj = ResourceManager.GetObject("Artifact", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Icon ArtifactTypes {
            get {
                object obj = ResourceManager.GetObject("ArtifactTypes", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        public static string AT_LEAST_A_CONNECTION_MUST_BE_SELECTED_FORMAT {
            get {
                return ResourceManager.GetString("AT_LEAST_A_CONNECTION_MUST_BE_SELECTED_FORMAT", resourceCulture);
            }
        }
        
        public static string AuthorCannotBeLeftBlank {
            get {
                return ResourceManager.GetString("AuthorCannotBeLeftBlank", resourceCulture);
            }
        }
        
        public static string AuthorColumn {
            get {
                return ResourceManager.GetString("AuthorColumn", resourceCulture);
            }
        }
        
        public static string AUTOMATIC_QUALITY_ASSESSMENT_FORMAT {
            get {
                return ResourceManager.GetString("AUTOMATIC_QUALITY_ASSESSMENT_FORMAT", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap background {
            get {
                object obj = ResourceManager.GetObject("background", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap background1 {
            get {
                object obj = ResourceManager.GetObject("background1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string BATCH_PROCESS {
            get {
                return ResourceManager.GetString("BATCH_PROCESS", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap batchState32x32 {
            get {
                object obj = ResourceManager.GetObject("batchState32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string BLOCK_WITHOUT_QUALITY_Format {
            get {
                return ResourceManager.GetString("BLOCK_WITHOUT_QUALITY_Format", resourceCulture);
            }
        }
        
        public static string BlocksNumberLabel {
            get {
                return ResourceManager.GetString("BlocksNumberLabel", resourceCulture);
            }
        }
        
        public static string CALCULATING_QUALITY_WAIT_Format {
            get {
                return ResourceManager.GetString("CALCULATING_QUALITY_WAIT_Format", resourceCulture);
            }
        }
        
        public static string CANNOT_ACCESS_FOLDER_REPOSITORY {
            get {
                return ResourceManager.GetString("CANNOT_ACCESS_FOLDER_REPOSITORY", resourceCulture);
            }
        }
        
        public static string CANNOT_ADD_ALL_TERMS {
            get {
                return ResourceManager.GetString("CANNOT_ADD_ALL_TERMS", resourceCulture);
            }
        }
        
        public static string CANNOT_ADD_ALL_VERBS {
            get {
                return ResourceManager.GetString("CANNOT_ADD_ALL_VERBS", resourceCulture);
            }
        }
        
        public static string CANNOT_ADD_EQA_WORKBOOK_CONFIGURATION {
            get {
                return ResourceManager.GetString("CANNOT_ADD_EQA_WORKBOOK_CONFIGURATION", resourceCulture);
            }
        }
        
        public static string CANNOT_ADD_RMS_CONNECTION {
            get {
                return ResourceManager.GetString("CANNOT_ADD_RMS_CONNECTION", resourceCulture);
            }
        }
        
        public static string CANNOT_ADD_SPECIAL_SENTENCE {
            get {
                return ResourceManager.GetString("CANNOT_ADD_SPECIAL_SENTENCE", resourceCulture);
            }
        }
        
        public static string CANNOT_ASSESS_QUALITY_FOR_SELECTED_REQS_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_ASSESS_QUALITY_FOR_SELECTED_REQS_FORMAT", resourceCulture);
            }
        }
        
        public static string CANNOT_CHANGE_TO_SELECTED_TAB {
            get {
                return ResourceManager.GetString("CANNOT_CHANGE_TO_SELECTED_TAB", resourceCulture);
            }
        }
        
        public static string CANNOT_CLEAR_LOG_FILE_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_CLEAR_LOG_FILE_FORMAT", resourceCulture);
            }
        }
        
        public static string CANNOT_CONNECT_DATABASE_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_CONNECT_DATABASE_FORMAT", resourceCulture);
            }
        }
        
        public static string CANNOT_CREATE_EQA_CONFIGURATION_FILE {
            get {
                return ResourceManager.GetString("CANNOT_CREATE_EQA_CONFIGURATION_FILE", resourceCulture);
            }
        }
        
        public static string Cannot_Create_New_Post {
            get {
                return ResourceManager.GetString("Cannot_Create_New_Post", resourceCulture);
            }
        }
        
        public static string CANNOT_CREATE_REPORT {
            get {
                return ResourceManager.GetString("CANNOT_CREATE_REPORT", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_CONNECTIONS {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_CONNECTIONS", resourceCulture);
            }
        }
        
        public static string Cannot_Delete_Post {
            get {
                return ResourceManager.GetString("Cannot_Delete_Post", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_QUALITY_ASSESSMENT {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_QUALITY_ASSESSMENT", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_SPECIAL_SENTENCE {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_SPECIAL_SENTENCE", resourceCulture);
            }
        }
        
        public static string CANNOT_DELETE_SPECIAL_SENTENCES {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_SPECIAL_SENTENCES", resourceCulture);
            }
        }
        
        public static string CANNOT_EDIT_CONNECTION {
            get {
                return ResourceManager.GetString("CANNOT_EDIT_CONNECTION", resourceCulture);
            }
        }
        
        public static string Cannot_Edit_Post {
            get {
                return ResourceManager.GetString("Cannot_Edit_Post", resourceCulture);
            }
        }
        
        public static string CANNOT_EXPORT_DATA {
            get {
                return ResourceManager.GetString("CANNOT_EXPORT_DATA", resourceCulture);
            }
        }
        
        public static string CANNOT_EXPORT_GLOBAL_USER_STATS {
            get {
                return ResourceManager.GetString("CANNOT_EXPORT_GLOBAL_USER_STATS", resourceCulture);
            }
        }
        
        public static string CANNOT_EXPORT_METRIC_DATA {
            get {
                return ResourceManager.GetString("CANNOT_EXPORT_METRIC_DATA", resourceCulture);
            }
        }
        
        public static string CANNOT_EXPORT_PROJECT_METRICS_STATS {
            get {
                return ResourceManager.GetString("CANNOT_EXPORT_PROJECT_METRICS_STATS", resourceCulture);
            }
        }
        
        public static string CANNOT_EXPORT_REQS_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_EXPORT_REQS_FORMAT", resourceCulture);
            }
        }
        
        public static string CANNOT_EXPORT_SELECTED_CONNECTIONS {
            get {
                return ResourceManager.GetString("CANNOT_EXPORT_SELECTED_CONNECTIONS", resourceCulture);
            }
        }
        
        public static string CANNOT_EXPORT_SPECIAL_SENTENCES {
            get {
                return ResourceManager.GetString("CANNOT_EXPORT_SPECIAL_SENTENCES", resourceCulture);
            }
        }
        
        public static string CANNOT_EXPORT_STATS {
            get {
                return ResourceManager.GetString("CANNOT_EXPORT_STATS", resourceCulture);
            }
        }
        
        public static string CANNOT_EXPORT_USER_STATS {
            get {
                return ResourceManager.GetString("CANNOT_EXPORT_USER_STATS", resourceCulture);
            }
        }
        
        public static string CANNOT_FIND_RQS_SERVICE_CONFIGURATION {
            get {
                return ResourceManager.GetString("CANNOT_FIND_RQS_SERVICE_CONFIGURATION", resourceCulture);
            }
        }
        
        public static string CANNOT_FIND_SELECTED_PROJECT_IN_RMS_CONNECTION_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_FIND_SELECTED_PROJECT_IN_RMS_CONNECTION_FORMAT", resourceCulture);
            }
        }
        
        public static string CANNOT_FIND_YOUR_RMS_REPOSITORY {
            get {
                return ResourceManager.GetString("CANNOT_FIND_YOUR_RMS_REPOSITORY", resourceCulture);
            }
        }
        
        public static string CANNOT_GET_CONNECTION_STRING_FOR_THE_SELECTED_PROJECT {
            get {
                return ResourceManager.GetString("CANNOT_GET_CONNECTION_STRING_FOR_THE_SELECTED_PROJECT", resourceCulture);
            }
        }
        
        public static string CANNOT_IMPORT_ITEMS_TO_LIST {
            get {
                return ResourceManager.GetString("CANNOT_IMPORT_ITEMS_TO_LIST", resourceCulture);
            }
        }
        
        public static string CANNOT_IMPORT_NEW_SPECIAL_SENTENCES_METRICS {
            get {
                return ResourceManager.GetString("CANNOT_IMPORT_NEW_SPECIAL_SENTENCES_METRICS", resourceCulture);
            }
        }
        
        public static string CANNOT_IMPORT_SOME_CONNECTIONS {
            get {
                return ResourceManager.GetString("CANNOT_IMPORT_SOME_CONNECTIONS", resourceCulture);
            }
        }
        
        public static string CANNOT_IMPORT_SPECIAL_SENTENCES {
            get {
                return ResourceManager.GetString("CANNOT_IMPORT_SPECIAL_SENTENCES", resourceCulture);
            }
        }
        
        public static string CANNOT_LOAD_ASSEMBLY {
            get {
                return ResourceManager.GetString("CANNOT_LOAD_ASSEMBLY", resourceCulture);
            }
        }
        
        public static string CANNOT_LOAD_BLOCK_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_LOAD_BLOCK_FORMAT", resourceCulture);
            }
        }
        
        public static string CANNOT_LOAD_BLOCKS_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_LOAD_BLOCKS_FORMAT", resourceCulture);
            }
        }
        
        public static string CANNOT_LOAD_MAIN_FORM {
            get {
                return ResourceManager.GetString("CANNOT_LOAD_MAIN_FORM", resourceCulture);
            }
        }
        
        public static string CANNOT_LOAD_METRICS {
            get {
                return ResourceManager.GetString("CANNOT_LOAD_METRICS", resourceCulture);
            }
        }
        
        public static string CANNOT_LOAD_OVERLAPPING_TASKS {
            get {
                return ResourceManager.GetString("CANNOT_LOAD_OVERLAPPING_TASKS", resourceCulture);
            }
        }
        
        public static string CANNOT_LOAD_REQS_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_LOAD_REQS_FORMAT", resourceCulture);
            }
        }
        
        public static string CANNOT_LOAD_REQS_QUALITY_ASSESSMENT_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_LOAD_REQS_QUALITY_ASSESSMENT_FORMAT", resourceCulture);
            }
        }
        
        public static string CANNOT_LOAD_USER_STATS {
            get {
                return ResourceManager.GetString("CANNOT_LOAD_USER_STATS", resourceCulture);
            }
        }
        
        public static string CANNOT_MODIFY_EQA_WORKBOOK_CONFIGURATION {
            get {
                return ResourceManager.GetString("CANNOT_MODIFY_EQA_WORKBOOK_CONFIGURATION", resourceCulture);
            }
        }
        
        public static string CANNOT_MODIFY_SPECIAL_SENTENCE {
            get {
                return ResourceManager.GetString("CANNOT_MODIFY_SPECIAL_SENTENCE", resourceCulture);
            }
        }
        
        public static string CANNOT_OPEN_DOORS_REPOSITORY_CHECK_IT_EXISTS_YOU_HAVE_ACCESS_AND_YOUR_CREDENTIALS {
            get {
                return ResourceManager.GetString("CANNOT_OPEN_DOORS_REPOSITORY_CHECK_IT_EXISTS_YOU_HAVE_ACCESS_AND_YOUR_CREDENTIALS" +
                        "", resourceCulture);
            }
        }
        
        public static string CANNOT_OPEN_EXCEL_WORKBOOK_CHECK_IT_EXISTS_ITS_NOT_OPENED_IN_EXCEL_AND_IT_HAS_SUITABLE_RQS_CONFIGURATION {
            get {
                return ResourceManager.GetString("CANNOT_OPEN_EXCEL_WORKBOOK_CHECK_IT_EXISTS_ITS_NOT_OPENED_IN_EXCEL_AND_IT_HAS_SUITABL" +
                        "E_RQS_CONFIGURATION", resourceCulture);
            }
        }
        
        public static string CANNOT_OPEN_EXPORT_REPORT {
            get {
                return ResourceManager.GetString("CANNOT_OPEN_EXPORT_REPORT", resourceCulture);
            }
        }
        
        public static string CANNOT_OPEN_FILE {
            get {
                return ResourceManager.GetString("CANNOT_OPEN_FILE", resourceCulture);
            }
        }
        
        public static string CANNOT_OPEN_INTEGRITY_PROJECT_CHECK_IT_EXISTS_YOU_HAVE_ACCESS_AND_YOUR_CREDENTIALS {
            get {
                return ResourceManager.GetString("CANNOT_OPEN_INTEGRITY_PROJECT_CHECK_IT_EXISTS_YOU_HAVE_ACCESS_AND_YOUR_CREDENTIALS", resourceCulture);
            }
        }
        
        public static string CANNOT_OPEN_LOG_FILE_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_OPEN_LOG_FILE_FORMAT", resourceCulture);
            }
        }
        
        public static string CANNOT_OPEN_OSLC_REPOSITORY_CHECK_IT_EXISTS_AND_IT_IS_NOT_OPENED_BY_ANOTHER_PROGRAM {
            get {
                return ResourceManager.GetString("CANNOT_OPEN_OSLC_REPOSITORY_CHECK_IT_EXISTS_AND_IT_IS_NOT_OPENED_BY_ANOTHER_PROGRAM", resourceCulture);
            }
        }
        
        public static string CANNOT_OPEN_PROJECT_CHECK_IT_EXISTS_AND_OR_YOU_HAVE_ACCESS {
            get {
                return ResourceManager.GetString("CANNOT_OPEN_PROJECT_CHECK_IT_EXISTS_AND_OR_YOU_HAVE_ACCESS", resourceCulture);
            }
        }
        
        public static string CANNOT_OPEN_REPOSITORY_CHECK_YOUR_CREDENTIALS_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_OPEN_REPOSITORY_CHECK_YOUR_CREDENTIALS_FORMAT", resourceCulture);
            }
        }
        
        public static string CANNOT_OPEN_REPOSITORY_CONTENT_OPTIONS {
            get {
                return ResourceManager.GetString("CANNOT_OPEN_REPOSITORY_CONTENT_OPTIONS", resourceCulture);
            }
        }
        
        public static string CANNOT_OPEN_REQIF_DOCUMENT_CHECK_IT_EXISTS_ITS_NOT_OPENED_AND_IT_HAS_SUITABLE_RQS_CONFIGURATION {
            get {
                return ResourceManager.GetString("CANNOT_OPEN_REQIF_DOCUMENT_CHECK_IT_EXISTS_ITS_NOT_OPENED_AND_IT_HAS_SUITABLE_RQS_CON" +
                        "FIGURATION", resourceCulture);
            }
        }
        
        public static string CANNOT_OPEN_REQTIFY_PROJECT_CHECK_IT_EXISTS_AND_REQTIFY_HAS_BEEN_INSTALLED_WITH_RQS_COMPATIBILITY {
            get {
                return ResourceManager.GetString("CANNOT_OPEN_REQTIFY_PROJECT_CHECK_IT_EXISTS_AND_REQTIFY_HAS_BEEN_INSTALLED_WITH_RQS_C" +
                        "OMPATIBILITY", resourceCulture);
            }
        }
        
        public static string CANNOT_OPEN_VR_REPOSITORY_CHECK_IT_EXISTS_YOU_HAVE_ACCESS_AND_YOUR_CREDENTIALS {
            get {
                return ResourceManager.GetString("CANNOT_OPEN_VR_REPOSITORY_CHECK_IT_EXISTS_YOU_HAVE_ACCESS_AND_YOUR_CREDENTIALS", resourceCulture);
            }
        }
        
        public static string CANNOT_OPEN_WORKBOOK_DUE_TO_CONFIGURATION_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_OPEN_WORKBOOK_DUE_TO_CONFIGURATION_FORMAT", resourceCulture);
            }
        }
        
        public static string CANNOT_OPEN_XML_REPOSITORY_CHECK_IT_EXISTS_AND_IT_IS_NOT_OPENED_BY_ANOTHER_PROGRAM {
            get {
                return ResourceManager.GetString("CANNOT_OPEN_XML_REPOSITORY_CHECK_IT_EXISTS_AND_IT_IS_NOT_OPENED_BY_ANOTHER_PROGRAM", resourceCulture);
            }
        }
        
        public static string CANNOT_REFRESH_REPOSITORY_CONTENT {
            get {
                return ResourceManager.GetString("CANNOT_REFRESH_REPOSITORY_CONTENT", resourceCulture);
            }
        }
        
        public static string CANNOT_REFRESH_REQ_DATA_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_REFRESH_REQ_DATA_FORMAT", resourceCulture);
            }
        }
        
        public static string CANNOT_REFRESH_REQUIREMENTS_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_REFRESH_REQUIREMENTS_FORMAT", resourceCulture);
            }
        }
        
        public static string CANNOT_REFRESH_SPECIAL_SENTENCES {
            get {
                return ResourceManager.GetString("CANNOT_REFRESH_SPECIAL_SENTENCES", resourceCulture);
            }
        }
        
        public static string CANNOT_REFRESH_STATS {
            get {
                return ResourceManager.GetString("CANNOT_REFRESH_STATS", resourceCulture);
            }
        }
        
        public static string CANNOT_RETRIEVE_QUALITY_PROJECT_INFORMATION {
            get {
                return ResourceManager.GetString("CANNOT_RETRIEVE_QUALITY_PROJECT_INFORMATION", resourceCulture);
            }
        }
        
        public static string CANNOT_REVERT_CHANGES {
            get {
                return ResourceManager.GetString("CANNOT_REVERT_CHANGES", resourceCulture);
            }
        }
        
        public static string CANNOT_SAVE_REQUIREMENTS_Format {
            get {
                return ResourceManager.GetString("CANNOT_SAVE_REQUIREMENTS_Format", resourceCulture);
            }
        }
        
        public static string CANNOT_SELECT_BLOCKS_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_SELECT_BLOCKS_FORMAT", resourceCulture);
            }
        }
        
        public static string CANNOT_SETUP_REQS_LIST_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_SETUP_REQS_LIST_FORMAT", resourceCulture);
            }
        }
        
        public static string CANNOT_SHOW_ASSEMBLY_VERSION_LIST {
            get {
                return ResourceManager.GetString("CANNOT_SHOW_ASSEMBLY_VERSION_LIST", resourceCulture);
            }
        }
        
        public static string Cannot_show_OWC_Help {
            get {
                return ResourceManager.GetString("Cannot_show_OWC_Help", resourceCulture);
            }
        }
        
        public static string CANNOT_SHOW_RELATED_WORDS {
            get {
                return ResourceManager.GetString("CANNOT_SHOW_RELATED_WORDS", resourceCulture);
            }
        }
        
        public static string CANNOT_SHOW_REQ_ASSESSED_QUALITY_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_SHOW_REQ_ASSESSED_QUALITY_FORMAT", resourceCulture);
            }
        }
        
        public static string CANNOT_SHOW_REQ_QUALITY_ASSESSMENT_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_SHOW_REQ_QUALITY_ASSESSMENT_FORMAT", resourceCulture);
            }
        }
        
        public static string CANNOT_SHOW_REQUIREMENT_DETAILS {
            get {
                return ResourceManager.GetString("CANNOT_SHOW_REQUIREMENT_DETAILS", resourceCulture);
            }
        }
        
        public static string CANNOT_UPDATE_AFFECT_ALL_QUALITY {
            get {
                return ResourceManager.GetString("CANNOT_UPDATE_AFFECT_ALL_QUALITY", resourceCulture);
            }
        }
        
        public static string CANNOT_UPDATE_BLOCK_NAME_TO_QUALITY_DATABASE_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_UPDATE_BLOCK_NAME_TO_QUALITY_DATABASE_FORMAT", resourceCulture);
            }
        }
        
        public static string CANNOT_UPDATE_BLOCK_STATE_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_UPDATE_BLOCK_STATE_FORMAT", resourceCulture);
            }
        }
        
        public static string CANNOT_UPDATE_SELECTED_METRICS {
            get {
                return ResourceManager.GetString("CANNOT_UPDATE_SELECTED_METRICS", resourceCulture);
            }
        }
        
        public static string CANNOT_UPDATE_SPECIAL_SENTENCES {
            get {
                return ResourceManager.GetString("CANNOT_UPDATE_SPECIAL_SENTENCES", resourceCulture);
            }
        }
        
        public static string CANNOT_UPDATE_YOUR_LOGIN_DATETIME {
            get {
                return ResourceManager.GetString("CANNOT_UPDATE_YOUR_LOGIN_DATETIME", resourceCulture);
            }
        }
        
        public static string CannotConnectToQualityDatabaseFormat {
            get {
                return ResourceManager.GetString("CannotConnectToQualityDatabaseFormat", resourceCulture);
            }
        }
        
        public static string CannotConnectToQualityDatabaseFormat1 {
            get {
                return ResourceManager.GetString("CannotConnectToQualityDatabaseFormat1", resourceCulture);
            }
        }
        
        public static string CannotConnectToQualityDatabaseUnexpectedError {
            get {
                return ResourceManager.GetString("CannotConnectToQualityDatabaseUnexpectedError", resourceCulture);
            }
        }
        
        public static string ChangeFromBaselineCounterColumn {
            get {
                return ResourceManager.GetString("ChangeFromBaselineCounterColumn", resourceCulture);
            }
        }
        
        public static string CHECKING_CONNECTIVITY_WITH_QUARINOR_SERVER {
            get {
                return ResourceManager.GetString("CHECKING_CONNECTIVITY_WITH_QUARINOR_SERVER", resourceCulture);
            }
        }
        
        public static string CheckUserAndPassword {
            get {
                return ResourceManager.GetString("CheckUserAndPassword", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap close_panel {
            get {
                object obj = ResourceManager.GetObject("close_panel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string CodeColumn {
            get {
                return ResourceManager.GetString("CodeColumn", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap completeness {
            get {
                object obj = ResourceManager.GetObject("completeness", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string completenessName {
            get {
                return ResourceManager.GetString("completenessName", resourceCulture);
            }
        }
        
        public static string CONFIG_SAVED {
            get {
                return ResourceManager.GetString("CONFIG_SAVED", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap configuration16x16 {
            get {
                object obj = ResourceManager.GetObject("configuration16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap configuratorLoader {
            get {
                object obj = ResourceManager.GetObject("configuratorLoader", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string ConfigureColumn {
            get {
                return ResourceManager.GetString("ConfigureColumn", resourceCulture);
            }
        }
        
        public static string ConnectedColumnHeader {
            get {
                return ResourceManager.GetString("ConnectedColumnHeader", resourceCulture);
            }
        }
        
        public static string CONNECTIONS_DELETED_SUCCESSFULLY {
            get {
                return ResourceManager.GetString("CONNECTIONS_DELETED_SUCCESSFULLY", resourceCulture);
            }
        }
        
        public static string CONNECTIONS_HAVE_BEEN_EXPORTED_SUCCESSFULLY {
            get {
                return ResourceManager.GetString("CONNECTIONS_HAVE_BEEN_EXPORTED_SUCCESSFULLY", resourceCulture);
            }
        }
        
        public static string CONNECTOR_SENTENCE {
            get {
                return ResourceManager.GetString("CONNECTOR_SENTENCE", resourceCulture);
            }
        }
        
        public static string ConnectRepositoryLabel {
            get {
                return ResourceManager.GetString("ConnectRepositoryLabel", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap consistency {
            get {
                object obj = ResourceManager.GetObject("consistency", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap consistency16x16 {
            get {
                object obj = ResourceManager.GetObject("consistency16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap consistency16x161 {
            get {
                object obj = ResourceManager.GetObject("consistency16x161", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap consistency24x24 {
            get {
                object obj = ResourceManager.GetObject("consistency24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string consistencyName {
            get {
                return ResourceManager.GetString("consistencyName", resourceCulture);
            }
        }
        
        public static string CONTACT {
            get {
                return ResourceManager.GetString("CONTACT", resourceCulture);
            }
        }
        
        public static string CONTACT2 {
            get {
                return ResourceManager.GetString("CONTACT2", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap correctness {
            get {
                object obj = ResourceManager.GetObject("correctness", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap correctness1 {
            get {
                object obj = ResourceManager.GetObject("correctness1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string CREATE_NEW_PROJECT_ALREADY_EXISTS {
            get {
                return ResourceManager.GetString("CREATE_NEW_PROJECT_ALREADY_EXISTS", resourceCulture);
            }
        }
        
        public static string CREATE_NEW_PROJECT_ERROR {
            get {
                return ResourceManager.GetString("CREATE_NEW_PROJECT_ERROR", resourceCulture);
            }
        }
        
        public static string CREATE_NEW_PROJECT_OK {
            get {
                return ResourceManager.GetString("CREATE_NEW_PROJECT_OK", resourceCulture);
            }
        }
        
        public static string CREATE_NEW_REQIF_PROJECT {
            get {
                return ResourceManager.GetString("CREATE_NEW_REQIF_PROJECT", resourceCulture);
            }
        }
        
        public static string CreationDateColumn {
            get {
                return ResourceManager.GetString("CreationDateColumn", resourceCulture);
            }
        }
        
        public static string CSV_FILTER {
            get {
                return ResourceManager.GetString("CSV_FILTER", resourceCulture);
            }
        }
        
        public static string CUSTOM_IDENTIFIER {
            get {
                return ResourceManager.GetString("CUSTOM_IDENTIFIER", resourceCulture);
            }
        }
        
        public static string CUSTOMQUALITYDBVALIDATION {
            get {
                return ResourceManager.GetString("CUSTOMQUALITYDBVALIDATION", resourceCulture);
            }
        }
        
        public static string DATABASE_CONFIGURATION_ERROR {
            get {
                return ResourceManager.GetString("DATABASE_CONFIGURATION_ERROR", resourceCulture);
            }
        }
        
        public static string DATABASE_CONNECT_ERROR {
            get {
                return ResourceManager.GetString("DATABASE_CONNECT_ERROR", resourceCulture);
            }
        }
        
        public static string DEFAULT_MAGNITUDES_ADDED_KO_Format {
            get {
                return ResourceManager.GetString("DEFAULT_MAGNITUDES_ADDED_KO_Format", resourceCulture);
            }
        }
        
        public static string DEFAULT_RMS_NAME {
            get {
                return ResourceManager.GetString("DEFAULT_RMS_NAME", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap delete {
            get {
                object obj = ResourceManager.GetObject("delete", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string DELETE_ALL_CONNECTIONS_QUESTION {
            get {
                return ResourceManager.GetString("DELETE_ALL_CONNECTIONS_QUESTION", resourceCulture);
            }
        }
        
        public static string DELETE_ALL_CONNECTIONS_QUESTION_CONFIRMATION {
            get {
                return ResourceManager.GetString("DELETE_ALL_CONNECTIONS_QUESTION_CONFIRMATION", resourceCulture);
            }
        }
        
        public static string DELETE_CONNECTIONS_QUESTION {
            get {
                return ResourceManager.GetString("DELETE_CONNECTIONS_QUESTION", resourceCulture);
            }
        }
        
        public static string DELETE_RANGES_MESSAGE {
            get {
                return ResourceManager.GetString("DELETE_RANGES_MESSAGE", resourceCulture);
            }
        }
        
        public static string DELETE_SELECTED_METRIC_RANGES_QUESTION {
            get {
                return ResourceManager.GetString("DELETE_SELECTED_METRIC_RANGES_QUESTION", resourceCulture);
            }
        }
        
        public static string DELETE_SENTENCES {
            get {
                return ResourceManager.GetString("DELETE_SENTENCES", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap delete1 {
            get {
                object obj = ResourceManager.GetObject("delete1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap delete16 {
            get {
                object obj = ResourceManager.GetObject("delete16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap delete2 {
            get {
                object obj = ResourceManager.GetObject("delete2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap delete3 {
            get {
                object obj = ResourceManager.GetObject("delete3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap delete4 {
            get {
                object obj = ResourceManager.GetObject("delete4", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string DELETED {
            get {
                return ResourceManager.GetString("DELETED", resourceCulture);
            }
        }
        
        public static string DescriptionColumn {
            get {
                return ResourceManager.GetString("DescriptionColumn", resourceCulture);
            }
        }
        
        public static string DESIGN_SENTENCE {
            get {
                return ResourceManager.GetString("DESIGN_SENTENCE", resourceCulture);
            }
        }
        
        public static string DisconnectRepositoryLabel {
            get {
                return ResourceManager.GetString("DisconnectRepositoryLabel", resourceCulture);
            }
        }
        
        public static string DOMAIN_TERMS_IMPORTED_FORMAT {
            get {
                return ResourceManager.GetString("DOMAIN_TERMS_IMPORTED_FORMAT", resourceCulture);
            }
        }
        
        public static string DOMAIN_VERBS_IMPORTED_FORMAT {
            get {
                return ResourceManager.GetString("DOMAIN_VERBS_IMPORTED_FORMAT", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap doors {
            get {
                object obj = ResourceManager.GetObject("doors", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap doors_iconHD {
            get {
                object obj = ResourceManager.GetObject("doors_iconHD", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap edit {
            get {
                object obj = ResourceManager.GetObject("edit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap edit16 {
            get {
                object obj = ResourceManager.GetObject("edit16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string EQA_REQIF_CONFIGURATION_DOES_NOT_EXISTS {
            get {
                return ResourceManager.GetString("EQA_REQIF_CONFIGURATION_DOES_NOT_EXISTS", resourceCulture);
            }
        }
        
        public static string EQA_WORKBOOK_COLUMN_CONFIGURATION_FORMAT {
            get {
                return ResourceManager.GetString("EQA_WORKBOOK_COLUMN_CONFIGURATION_FORMAT", resourceCulture);
            }
        }
        
        public static string EQA_WORKBOOK_CONFIGURATION_ALREADY_EXISTS {
            get {
                return ResourceManager.GetString("EQA_WORKBOOK_CONFIGURATION_ALREADY_EXISTS", resourceCulture);
            }
        }
        
        public static string EQA_WORKBOOK_CONFIGURATION_AVAILABLE_WORKSHEETS {
            get {
                return ResourceManager.GetString("EQA_WORKBOOK_CONFIGURATION_AVAILABLE_WORKSHEETS", resourceCulture);
            }
        }
        
        public static string EQA_WORKBOOK_CONFIGURATION_COULD_NOT_BE_DELETED {
            get {
                return ResourceManager.GetString("EQA_WORKBOOK_CONFIGURATION_COULD_NOT_BE_DELETED", resourceCulture);
            }
        }
        
        public static string EQA_WORKBOOK_CONFIGURATION_DELETE_QUESTION {
            get {
                return ResourceManager.GetString("EQA_WORKBOOK_CONFIGURATION_DELETE_QUESTION", resourceCulture);
            }
        }
        
        public static string EQA_WORKBOOK_CONFIGURATION_DOES_NOT_EXISTS {
            get {
                return ResourceManager.GetString("EQA_WORKBOOK_CONFIGURATION_DOES_NOT_EXISTS", resourceCulture);
            }
        }
        
        public static string EQA_WORKBOOK_CONFIGURATION_ERROR_REPORT_HEADING {
            get {
                return ResourceManager.GetString("EQA_WORKBOOK_CONFIGURATION_ERROR_REPORT_HEADING", resourceCulture);
            }
        }
        
        public static string EQA_WORKBOOK_CONFIGURATION_NONE {
            get {
                return ResourceManager.GetString("EQA_WORKBOOK_CONFIGURATION_NONE", resourceCulture);
            }
        }
        
        public static string EQA_WORKBOOK_CONFIGURATION_NOT_AVAILABLE_WORKSHEETS {
            get {
                return ResourceManager.GetString("EQA_WORKBOOK_CONFIGURATION_NOT_AVAILABLE_WORKSHEETS", resourceCulture);
            }
        }
        
        public static string EQA_WORKBOOK_CONFIGURATION_QUESTION {
            get {
                return ResourceManager.GetString("EQA_WORKBOOK_CONFIGURATION_QUESTION", resourceCulture);
            }
        }
        
        public static string EQA_WORKBOOK_CONFIGURATION_SUMMARY_TITLE_FORMAT {
            get {
                return ResourceManager.GetString("EQA_WORKBOOK_CONFIGURATION_SUMMARY_TITLE_FORMAT", resourceCulture);
            }
        }
        
        public static string EQA_WORKBOOK_CONFIGURATION_TESTED_KO {
            get {
                return ResourceManager.GetString("EQA_WORKBOOK_CONFIGURATION_TESTED_KO", resourceCulture);
            }
        }
        
        public static string EQA_WORKBOOK_CONFIGURATION_TESTED_OK {
            get {
                return ResourceManager.GetString("EQA_WORKBOOK_CONFIGURATION_TESTED_OK", resourceCulture);
            }
        }
        
        public static string EQA_WORKBOOK_CONFIGURATION_TESTED_WORKSHEET_NUMBER {
            get {
                return ResourceManager.GetString("EQA_WORKBOOK_CONFIGURATION_TESTED_WORKSHEET_NUMBER", resourceCulture);
            }
        }
        
        public static string EQA_WORKBOOK_CONFIGURATION_TESTED_WORKSHEET_NUMBER_WITH_ERROR {
            get {
                return ResourceManager.GetString("EQA_WORKBOOK_CONFIGURATION_TESTED_WORKSHEET_NUMBER_WITH_ERROR", resourceCulture);
            }
        }
        
        public static string EQA_WORKBOOK_MUST_CREATE_QUALITY_COLUMN_FORMAT {
            get {
                return ResourceManager.GetString("EQA_WORKBOOK_MUST_CREATE_QUALITY_COLUMN_FORMAT", resourceCulture);
            }
        }
        
        public static string EQA_WORKBOOK_OPTIONAL_COLUMN_NOT_SET_FORMAT {
            get {
                return ResourceManager.GetString("EQA_WORKBOOK_OPTIONAL_COLUMN_NOT_SET_FORMAT", resourceCulture);
            }
        }
        
        public static string EQA_WORKBOOK_QUALITY_INFORMATION_WONT_BE_STORED_IN_EXCEL {
            get {
                return ResourceManager.GetString("EQA_WORKBOOK_QUALITY_INFORMATION_WONT_BE_STORED_IN_EXCEL", resourceCulture);
            }
        }
        
        public static string EQA_WORKBOOK_THE_FOLLOWING_COLUMN_WILL_BE_LOADED_AS_ADDITIONAL_ATTRIBUTE {
            get {
                return ResourceManager.GetString("EQA_WORKBOOK_THE_FOLLOWING_COLUMN_WILL_BE_LOADED_AS_ADDITIONAL_ATTRIBUTE", resourceCulture);
            }
        }
        
        public static string EQA_WORKBOOK_THE_FOLLOWING_COLUMNS_WILL_BE_LOADED_AS_ADDITIONAL_ATTRIBUTES {
            get {
                return ResourceManager.GetString("EQA_WORKBOOK_THE_FOLLOWING_COLUMNS_WILL_BE_LOADED_AS_ADDITIONAL_ATTRIBUTES", resourceCulture);
            }
        }
        
        public static string ERROR_A_FOLDER_MUST_BE_SELECTED {
            get {
                return ResourceManager.GetString("ERROR_A_FOLDER_MUST_BE_SELECTED", resourceCulture);
            }
        }
        
        public static string ERROR_AN_EXCEL_FILE_MUST_BE_SELECTED {
            get {
                return ResourceManager.GetString("ERROR_AN_EXCEL_FILE_MUST_BE_SELECTED", resourceCulture);
            }
        }
        
        public static string ERROR_AN_EXCEL_WITH_EQA_FILE_MUST_BE_SELECTED {
            get {
                return ResourceManager.GetString("ERROR_AN_EXCEL_WITH_EQA_FILE_MUST_BE_SELECTED", resourceCulture);
            }
        }
        
        public static string ERROR_AN_REQIF_FILE_MUST_BE_SELECTED {
            get {
                return ResourceManager.GetString("ERROR_AN_REQIF_FILE_MUST_BE_SELECTED", resourceCulture);
            }
        }
        
        public static string ERROR_AUTHOR_COLUMN_BLANK {
            get {
                return ResourceManager.GetString("ERROR_AUTHOR_COLUMN_BLANK", resourceCulture);
            }
        }
        
        public static string ERROR_BLOCKITEM_EMPTY_Format {
            get {
                return ResourceManager.GetString("ERROR_BLOCKITEM_EMPTY_Format", resourceCulture);
            }
        }
        
        public static string ERROR_CALCULATEQUALITY_WITH_ERRORS_Format {
            get {
                return ResourceManager.GetString("ERROR_CALCULATEQUALITY_WITH_ERRORS_Format", resourceCulture);
            }
        }
        
        public static string ERROR_CANNOT_ACCESS_LICENCE_SERVICE {
            get {
                return ResourceManager.GetString("ERROR_CANNOT_ACCESS_LICENCE_SERVICE", resourceCulture);
            }
        }
        
        public static string ERROR_CANNOT_DELETE_REPOSITORY_SHORTCUT {
            get {
                return ResourceManager.GetString("ERROR_CANNOT_DELETE_REPOSITORY_SHORTCUT", resourceCulture);
            }
        }
        
        public static string ERROR_CANNOT_OPEN_SELECTED_EXCEL {
            get {
                return ResourceManager.GetString("ERROR_CANNOT_OPEN_SELECTED_EXCEL", resourceCulture);
            }
        }
        
        public static string ERROR_CANNOT_SET_CONFIGURATION {
            get {
                return ResourceManager.GetString("ERROR_CANNOT_SET_CONFIGURATION", resourceCulture);
            }
        }
        
        public static string ERROR_CANNOT_TEST_CONFIGURATION {
            get {
                return ResourceManager.GetString("ERROR_CANNOT_TEST_CONFIGURATION", resourceCulture);
            }
        }
        
        public static string ERROR_CANNOT_WRITE_TO_QUALITY_DB {
            get {
                return ResourceManager.GetString("ERROR_CANNOT_WRITE_TO_QUALITY_DB", resourceCulture);
            }
        }
        
        public static string ERROR_CHANGE_RMS_TYPE {
            get {
                return ResourceManager.GetString("ERROR_CHANGE_RMS_TYPE", resourceCulture);
            }
        }
        
        public static string ERROR_CODE_COLUMN_BLANK {
            get {
                return ResourceManager.GetString("ERROR_CODE_COLUMN_BLANK", resourceCulture);
            }
        }
        
        public static string ERROR_CONFIGURATION_LICENCE_SERVICE {
            get {
                return ResourceManager.GetString("ERROR_CONFIGURATION_LICENCE_SERVICE", resourceCulture);
            }
        }
        
        public static string ERROR_COPY_EXCEL_FOLDER_DOESNT_EXISTS {
            get {
                return ResourceManager.GetString("ERROR_COPY_EXCEL_FOLDER_DOESNT_EXISTS", resourceCulture);
            }
        }
        
        public static string ERROR_COPY_EXCEL_TEMPLATE_GENERAL {
            get {
                return ResourceManager.GetString("ERROR_COPY_EXCEL_TEMPLATE_GENERAL", resourceCulture);
            }
        }
        
        public static string ERROR_COPY_EXCEL_TEMPLATE_SOURCE_FILES_NOT_EXISTS {
            get {
                return ResourceManager.GetString("ERROR_COPY_EXCEL_TEMPLATE_SOURCE_FILES_NOT_EXISTS", resourceCulture);
            }
        }
        
        public static string ERROR_COPYING_METRIC_CONFIGURATION {
            get {
                return ResourceManager.GetString("ERROR_COPYING_METRIC_CONFIGURATION", resourceCulture);
            }
        }
        
        public static string ERROR_CREATION_DATE_COLUMN_BLANK {
            get {
                return ResourceManager.GetString("ERROR_CREATION_DATE_COLUMN_BLANK", resourceCulture);
            }
        }
        
        public static string ERROR_DBPATH_EMPTY {
            get {
                return ResourceManager.GetString("ERROR_DBPATH_EMPTY", resourceCulture);
            }
        }
        
        public static string ERROR_DELETE_ATTRIBUTE_IRQA_Format {
            get {
                return ResourceManager.GetString("ERROR_DELETE_ATTRIBUTE_IRQA_Format", resourceCulture);
            }
        }
        
        public static string ERROR_DELETE_BLOCK_ATTRIBUTE_IRQA_Format {
            get {
                return ResourceManager.GetString("ERROR_DELETE_BLOCK_ATTRIBUTE_IRQA_Format", resourceCulture);
            }
        }
        
        public static string ERROR_DESCRIPTION_COLUMN_BLANK {
            get {
                return ResourceManager.GetString("ERROR_DESCRIPTION_COLUMN_BLANK", resourceCulture);
            }
        }
        
        public static string ERROR_DOWNLOADING_OWC {
            get {
                return ResourceManager.GetString("ERROR_DOWNLOADING_OWC", resourceCulture);
            }
        }
        
        public static string ERROR_DSN_ERROR {
            get {
                return ResourceManager.GetString("ERROR_DSN_ERROR", resourceCulture);
            }
        }
        
        public static string ERROR_EXCEL_ALREADY_OPENED_BY_ANOTHER_PROGRAM {
            get {
                return ResourceManager.GetString("ERROR_EXCEL_ALREADY_OPENED_BY_ANOTHER_PROGRAM", resourceCulture);
            }
        }
        
        public static string ERROR_EXCEL_FILE_CANNOT_BE_FOUND {
            get {
                return ResourceManager.GetString("ERROR_EXCEL_FILE_CANNOT_BE_FOUND", resourceCulture);
            }
        }
        
        public static string ERROR_GET_PROJECTS {
            get {
                return ResourceManager.GetString("ERROR_GET_PROJECTS", resourceCulture);
            }
        }
        
        public static string ERROR_GET_STREAMS {
            get {
                return ResourceManager.GetString("ERROR_GET_STREAMS", resourceCulture);
            }
        }
        
        public static string ERROR_LOGIN_FIELD_CANNOT_BE_EMPTY {
            get {
                return ResourceManager.GetString("ERROR_LOGIN_FIELD_CANNOT_BE_EMPTY", resourceCulture);
            }
        }
        
        public static string ERROR_MESSAGE_INTRO {
            get {
                return ResourceManager.GetString("ERROR_MESSAGE_INTRO", resourceCulture);
            }
        }
        
        public static string ERROR_MODIFICATION_DATE_COLUMN_BLANK {
            get {
                return ResourceManager.GetString("ERROR_MODIFICATION_DATE_COLUMN_BLANK", resourceCulture);
            }
        }
        
        public static string ERROR_NOT_SELECTED_CONTAINER_Format {
            get {
                return ResourceManager.GetString("ERROR_NOT_SELECTED_CONTAINER_Format", resourceCulture);
            }
        }
        
        public static string ERROR_NOT_SELECTED_REQUISITE_ITEM_Format {
            get {
                return ResourceManager.GetString("ERROR_NOT_SELECTED_REQUISITE_ITEM_Format", resourceCulture);
            }
        }
        
        public static string ERROR_NUMERIC_QUALITY_LEVEL_COLUMN_BLANK {
            get {
                return ResourceManager.GetString("ERROR_NUMERIC_QUALITY_LEVEL_COLUMN_BLANK", resourceCulture);
            }
        }
        
        public static string ERROR_OSLC_OPEN_PROJECT {
            get {
                return ResourceManager.GetString("ERROR_OSLC_OPEN_PROJECT", resourceCulture);
            }
        }
        
        public static string ERROR_QUALITY_DATABASE_VERSION_MISMATCH_FORMAT {
            get {
                return ResourceManager.GetString("ERROR_QUALITY_DATABASE_VERSION_MISMATCH_FORMAT", resourceCulture);
            }
        }
        
        public static string ERROR_QUALITY_DATE_COLUMN_BLANK {
            get {
                return ResourceManager.GetString("ERROR_QUALITY_DATE_COLUMN_BLANK", resourceCulture);
            }
        }
        
        public static string ERROR_QUALITY_INFORMATION_REQUIREMENT_Format {
            get {
                return ResourceManager.GetString("ERROR_QUALITY_INFORMATION_REQUIREMENT_Format", resourceCulture);
            }
        }
        
        public static string ERROR_QUALITY_LEVEL_COLUMN_BLANK {
            get {
                return ResourceManager.GetString("ERROR_QUALITY_LEVEL_COLUMN_BLANK", resourceCulture);
            }
        }
        
        public static string ERROR_QUALITY_SUMMARY_COLUMN_BLANK {
            get {
                return ResourceManager.GetString("ERROR_QUALITY_SUMMARY_COLUMN_BLANK", resourceCulture);
            }
        }
        
        public static string ERROR_REQIF_ALREADY_OPENED_BY_ANOTHER_PROGRAM {
            get {
                return ResourceManager.GetString("ERROR_REQIF_ALREADY_OPENED_BY_ANOTHER_PROGRAM", resourceCulture);
            }
        }
        
        public static string ERROR_REQIF_FILE_CANNOT_BE_FOUND {
            get {
                return ResourceManager.GetString("ERROR_REQIF_FILE_CANNOT_BE_FOUND", resourceCulture);
            }
        }
        
        public static string ERROR_REQUIREMENT_NAME_EMPTY_Format {
            get {
                return ResourceManager.GetString("ERROR_REQUIREMENT_NAME_EMPTY_Format", resourceCulture);
            }
        }
        
        public static string ERROR_SAVING_DOMAIN_INFORMATION {
            get {
                return ResourceManager.GetString("ERROR_SAVING_DOMAIN_INFORMATION", resourceCulture);
            }
        }
        
        public static string ERROR_SORTING_PROJECTS {
            get {
                return ResourceManager.GetString("ERROR_SORTING_PROJECTS", resourceCulture);
            }
        }
        
        public static string ERROR_TERM_DESCRIPTION_EMPTY {
            get {
                return ResourceManager.GetString("ERROR_TERM_DESCRIPTION_EMPTY", resourceCulture);
            }
        }
        
        public static string ERROR_TERM_EMPTY {
            get {
                return ResourceManager.GetString("ERROR_TERM_EMPTY", resourceCulture);
            }
        }
        
        public static string ERROR_TITLE_COLUMN_BLANK {
            get {
                return ResourceManager.GetString("ERROR_TITLE_COLUMN_BLANK", resourceCulture);
            }
        }
        
        public static string ERROR_VERB_EMPTY {
            get {
                return ResourceManager.GetString("ERROR_VERB_EMPTY", resourceCulture);
            }
        }
        
        public static string ERROR_WRITE_ATTRIBUTE_IRQA_Format {
            get {
                return ResourceManager.GetString("ERROR_WRITE_ATTRIBUTE_IRQA_Format", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap excel {
            get {
                object obj = ResourceManager.GetObject("excel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap ExcelT {
            get {
                object obj = ResourceManager.GetObject("ExcelT", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string EXIST_PROBLEM_IN_WINDOWSREGISTRY {
            get {
                return ResourceManager.GetString("EXIST_PROBLEM_IN_WINDOWSREGISTRY", resourceCulture);
            }
        }
        
        public static string EXISTING_TERM {
            get {
                return ResourceManager.GetString("EXISTING_TERM", resourceCulture);
            }
        }
        
        public static string EXISTING_VERB {
            get {
                return ResourceManager.GetString("EXISTING_VERB", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap exit16x16 {
            get {
                object obj = ResourceManager.GetObject("exit16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap exit32x32 {
            get {
                object obj = ResourceManager.GetObject("exit32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap expandDown {
            get {
                object obj = ResourceManager.GetObject("expandDown", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string EXPIRED {
            get {
                return ResourceManager.GetString("EXPIRED", resourceCulture);
            }
        }
        
        public static string EXPORT_CSV_FROM_ALL_PROJECTS_FORMAT {
            get {
                return ResourceManager.GetString("EXPORT_CSV_FROM_ALL_PROJECTS_FORMAT", resourceCulture);
            }
        }
        
        public static string EXPORT_FILTER {
            get {
                return ResourceManager.GetString("EXPORT_FILTER", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap export16 {
            get {
                object obj = ResourceManager.GetObject("export16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string FIELD_CANNOT_BE_BLANK {
            get {
                return ResourceManager.GetString("FIELD_CANNOT_BE_BLANK", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap file_find {
            get {
                object obj = ResourceManager.GetObject("file_find", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string FILL_TRACE_DESCRIPTION_Format {
            get {
                return ResourceManager.GetString("FILL_TRACE_DESCRIPTION_Format", resourceCulture);
            }
        }
        
        public static string FILL_TRACE_MOTIVE_Format {
            get {
                return ResourceManager.GetString("FILL_TRACE_MOTIVE_Format", resourceCulture);
            }
        }
        
        public static string FILTER {
            get {
                return ResourceManager.GetString("FILTER", resourceCulture);
            }
        }
        
        public static string FLOW_SENTENCE {
            get {
                return ResourceManager.GetString("FLOW_SENTENCE", resourceCulture);
            }
        }
        
        public static System.Drawing.Icon Folder {
            get {
                object obj = ResourceManager.GetObject("Folder", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        public static System.Drawing.Icon Folder_stuffed {
            get {
                object obj = ResourceManager.GetObject("Folder_stuffed", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        public static string GET_MORE {
            get {
                return ResourceManager.GetString("GET_MORE", resourceCulture);
            }
        }
        
        public static string GROUPBOX_AVAILABLE_BLOCKS_FOR_PROJECT_FORMAT {
            get {
                return ResourceManager.GetString("GROUPBOX_AVAILABLE_BLOCKS_FOR_PROJECT_FORMAT", resourceCulture);
            }
        }
        
        public static string GROUPBOX_COLUMN_CONFIGURATION_FOR_BLOCK_FORMAT {
            get {
                return ResourceManager.GetString("GROUPBOX_COLUMN_CONFIGURATION_FOR_BLOCK_FORMAT", resourceCulture);
            }
        }
        
        public static string HAVE_CLICK_COMMENT {
            get {
                return ResourceManager.GetString("HAVE_CLICK_COMMENT", resourceCulture);
            }
        }
        
        public static string HAVE_CLICK_THREAD {
            get {
                return ResourceManager.GetString("HAVE_CLICK_THREAD", resourceCulture);
            }
        }
        
        public static string HELP_FILE_COULD_NOT_BE_SHOWN_FORMAT {
            get {
                return ResourceManager.GetString("HELP_FILE_COULD_NOT_BE_SHOWN_FORMAT", resourceCulture);
            }
        }
        
        public static string HELP_FILE_DOES_NOT_EXISTS_FORMAT {
            get {
                return ResourceManager.GetString("HELP_FILE_DOES_NOT_EXISTS_FORMAT", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap help16x16 {
            get {
                object obj = ResourceManager.GetObject("help16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap help32x32 {
            get {
                object obj = ResourceManager.GetObject("help32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap HelpIcon {
            get {
                object obj = ResourceManager.GetObject("HelpIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string HIDE_ADVANCED_DOORS_CONFIGURATION_PARAMETERS {
            get {
                return ResourceManager.GetString("HIDE_ADVANCED_DOORS_CONFIGURATION_PARAMETERS", resourceCulture);
            }
        }
        
        public static string HIDE_AVAILABLE_RMS_CONNECTIONS {
            get {
                return ResourceManager.GetString("HIDE_AVAILABLE_RMS_CONNECTIONS", resourceCulture);
            }
        }
        
        public static string HIDE_COMPONENTS {
            get {
                return ResourceManager.GetString("HIDE_COMPONENTS", resourceCulture);
            }
        }
        
        public static string HideMenuOnTheLeft {
            get {
                return ResourceManager.GetString("HideMenuOnTheLeft", resourceCulture);
            }
        }
        
        public static string HierarchyLevelColumn {
            get {
                return ResourceManager.GetString("HierarchyLevelColumn", resourceCulture);
            }
        }
        
        public static string IC {
            get {
                return ResourceManager.GetString("IC", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap iconQUARINOR {
            get {
                object obj = ResourceManager.GetObject("iconQUARINOR", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string IMPLICIT_SENTENCE {
            get {
                return ResourceManager.GetString("IMPLICIT_SENTENCE", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap import {
            get {
                object obj = ResourceManager.GetObject("import", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string IMPORT_CONNECTIONS_XML_FILE_FORMAT_IS_NOT_VALID {
            get {
                return ResourceManager.GetString("IMPORT_CONNECTIONS_XML_FILE_FORMAT_IS_NOT_VALID", resourceCulture);
            }
        }
        
        public static string IMPORT_NEW_SPECIAL_SENTENCES_METRICS_NO_NEW {
            get {
                return ResourceManager.GetString("IMPORT_NEW_SPECIAL_SENTENCES_METRICS_NO_NEW", resourceCulture);
            }
        }
        
        public static string IMPORT_NEW_SPECIAL_SENTENCES_METRICS_SUCCESS {
            get {
                return ResourceManager.GetString("IMPORT_NEW_SPECIAL_SENTENCES_METRICS_SUCCESS", resourceCulture);
            }
        }
        
        public static string IMPORT_NEW_SPECIAL_SENTENCES_METRICS_SUCCESS_FORMAT {
            get {
                return ResourceManager.GetString("IMPORT_NEW_SPECIAL_SENTENCES_METRICS_SUCCESS_FORMAT", resourceCulture);
            }
        }
        
        public static string IMPORT_SENTENCES_FILTER {
            get {
                return ResourceManager.GetString("IMPORT_SENTENCES_FILTER", resourceCulture);
            }
        }
        
        public static string IMPORT_SENTENCES_TITLE {
            get {
                return ResourceManager.GetString("IMPORT_SENTENCES_TITLE", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap import16 {
            get {
                object obj = ResourceManager.GetObject("import16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string INCOMPLETE_SENTENCE {
            get {
                return ResourceManager.GetString("INCOMPLETE_SENTENCE", resourceCulture);
            }
        }
        
        public static string INFORMATION_ERROR_OSLC_OPEN_PROJECT {
            get {
                return ResourceManager.GetString("INFORMATION_ERROR_OSLC_OPEN_PROJECT", resourceCulture);
            }
        }
        
        public static string INSERT_METRIC_RANGE {
            get {
                return ResourceManager.GetString("INSERT_METRIC_RANGE", resourceCulture);
            }
        }
        
        public static string INSERT_SENTENCE {
            get {
                return ResourceManager.GetString("INSERT_SENTENCE", resourceCulture);
            }
        }
        
        public static string INSERT_SENTENCE_ERROR {
            get {
                return ResourceManager.GetString("INSERT_SENTENCE_ERROR", resourceCulture);
            }
        }
        
        public static string InTracesCounterColumn {
            get {
                return ResourceManager.GetString("InTracesCounterColumn", resourceCulture);
            }
        }
        
        public static string INVALID_KEY {
            get {
                return ResourceManager.GetString("INVALID_KEY", resourceCulture);
            }
        }
        
        public static string INVALID_RANGE_OVERLAPPED {
            get {
                return ResourceManager.GetString("INVALID_RANGE_OVERLAPPED", resourceCulture);
            }
        }
        
        public static string INVALID_RANGES {
            get {
                return ResourceManager.GetString("INVALID_RANGES", resourceCulture);
            }
        }
        
        public static string InvalideLicenseOrNotQualityRights {
            get {
                return ResourceManager.GetString("InvalideLicenseOrNotQualityRights", resourceCulture);
            }
        }
        
        public static string InvalideLicenseOrNotQualityRights1 {
            get {
                return ResourceManager.GetString("InvalideLicenseOrNotQualityRights1", resourceCulture);
            }
        }
        
        public static string IRQAQAServerNotRunning {
            get {
                return ResourceManager.GetString("IRQAQAServerNotRunning", resourceCulture);
            }
        }
        
        public static string IsConfiguredColumn {
            get {
                return ResourceManager.GetString("IsConfiguredColumn", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap knowledgeMANAGER32x32 {
            get {
                object obj = ResourceManager.GetObject("knowledgeMANAGER32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Languages {
            get {
                object obj = ResourceManager.GetObject("Languages", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string LAUNCH_AGAIN {
            get {
                return ResourceManager.GetString("LAUNCH_AGAIN", resourceCulture);
            }
        }
        
        public static string LDAPServerValidationSystem {
            get {
                return ResourceManager.GetString("LDAPServerValidationSystem", resourceCulture);
            }
        }
        
        public static string LICENCE_ERROR_PORT_EMPTY {
            get {
                return ResourceManager.GetString("LICENCE_ERROR_PORT_EMPTY", resourceCulture);
            }
        }
        
        public static string LICENCE_ERROR_PORT_INVALID {
            get {
                return ResourceManager.GetString("LICENCE_ERROR_PORT_INVALID", resourceCulture);
            }
        }
        
        public static string LICENCE_ERROR_SERVER_EMPTY {
            get {
                return ResourceManager.GetString("LICENCE_ERROR_SERVER_EMPTY", resourceCulture);
            }
        }
        
        public static string LISTVIEW_SAVEDIALOG_TITLE {
            get {
                return ResourceManager.GetString("LISTVIEW_SAVEDIALOG_TITLE", resourceCulture);
            }
        }
        
        public static string LOADING_LOG_VERBOSE_MODE_DEBUG {
            get {
                return ResourceManager.GetString("LOADING_LOG_VERBOSE_MODE_DEBUG", resourceCulture);
            }
        }
        
        public static string LOADING_LOG_VERBOSE_MODE_FULL_DEBUG {
            get {
                return ResourceManager.GetString("LOADING_LOG_VERBOSE_MODE_FULL_DEBUG", resourceCulture);
            }
        }
        
        public static string LOADING_LOG_VERBOSE_MODE_NONE {
            get {
                return ResourceManager.GetString("LOADING_LOG_VERBOSE_MODE_NONE", resourceCulture);
            }
        }
        
        public static string Loading_New_Option {
            get {
                return ResourceManager.GetString("Loading_New_Option", resourceCulture);
            }
        }
        
        public static string LoadQPTooltip {
            get {
                return ResourceManager.GetString("LoadQPTooltip", resourceCulture);
            }
        }
        
        public static System.Drawing.Icon logfile {
            get {
                object obj = ResourceManager.GetObject("logfile", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        public static string MAGNITUDE_ADDED_KO {
            get {
                return ResourceManager.GetString("MAGNITUDE_ADDED_KO", resourceCulture);
            }
        }
        
        public static string MAGNITUDE_ALREADY_ADDED {
            get {
                return ResourceManager.GetString("MAGNITUDE_ALREADY_ADDED", resourceCulture);
            }
        }
        
        public static string MAGNITUDE_DELETED_KO {
            get {
                return ResourceManager.GetString("MAGNITUDE_DELETED_KO", resourceCulture);
            }
        }
        
        public static string MAGNITUDE_DELETED_OK {
            get {
                return ResourceManager.GetString("MAGNITUDE_DELETED_OK", resourceCulture);
            }
        }
        
        public static string MAGNITUDE_MUST_BE_SELECTED {
            get {
                return ResourceManager.GetString("MAGNITUDE_MUST_BE_SELECTED", resourceCulture);
            }
        }
        
        public static string MAGNITUDES_ADDED_FORMAT {
            get {
                return ResourceManager.GetString("MAGNITUDES_ADDED_FORMAT", resourceCulture);
            }
        }
        
        public static string MAGNITUDES_IMPORT_ERROR {
            get {
                return ResourceManager.GetString("MAGNITUDES_IMPORT_ERROR", resourceCulture);
            }
        }
        
        public static string MAGNITUDES_IMPORT_EXISTING_FORMAT {
            get {
                return ResourceManager.GetString("MAGNITUDES_IMPORT_EXISTING_FORMAT", resourceCulture);
            }
        }
        
        public static string MAGNITUDES_IMPORT_GENERIC_ERROR_FORMAT {
            get {
                return ResourceManager.GetString("MAGNITUDES_IMPORT_GENERIC_ERROR_FORMAT", resourceCulture);
            }
        }
        
        public static string MAGNITUDES_IMPORT_PROJECT_EMPTY_FORMAT {
            get {
                return ResourceManager.GetString("MAGNITUDES_IMPORT_PROJECT_EMPTY_FORMAT", resourceCulture);
            }
        }
        
        public static string MAGNITUDES_IMPORT_SAME_PROJECT_FORMAT {
            get {
                return ResourceManager.GetString("MAGNITUDES_IMPORT_SAME_PROJECT_FORMAT", resourceCulture);
            }
        }
        
        public static string MAGNITUDES_IMPORT_SUCCESS {
            get {
                return ResourceManager.GetString("MAGNITUDES_IMPORT_SUCCESS", resourceCulture);
            }
        }
        
        public static string MANDATORY_FIELDS {
            get {
                return ResourceManager.GetString("MANDATORY_FIELDS", resourceCulture);
            }
        }
        
        public static string MEASUREMENT_SYSTEM_ADDED_KO {
            get {
                return ResourceManager.GetString("MEASUREMENT_SYSTEM_ADDED_KO", resourceCulture);
            }
        }
        
        public static string MEASUREMENT_SYSTEM_ALREADY_ADDED {
            get {
                return ResourceManager.GetString("MEASUREMENT_SYSTEM_ALREADY_ADDED", resourceCulture);
            }
        }
        
        public static string MEASUREMENT_SYSTEM_DELETED_KO {
            get {
                return ResourceManager.GetString("MEASUREMENT_SYSTEM_DELETED_KO", resourceCulture);
            }
        }
        
        public static string MEASUREMENT_SYSTEM_DELETED_OK {
            get {
                return ResourceManager.GetString("MEASUREMENT_SYSTEM_DELETED_OK", resourceCulture);
            }
        }
        
        public static string MEASUREMENT_SYSTEM_EDITION_KO {
            get {
                return ResourceManager.GetString("MEASUREMENT_SYSTEM_EDITION_KO", resourceCulture);
            }
        }
        
        public static string MEASUREMENT_SYSTEM_MUST_BE_SELECTED {
            get {
                return ResourceManager.GetString("MEASUREMENT_SYSTEM_MUST_BE_SELECTED", resourceCulture);
            }
        }
        
        public static string MEASUREMENT_SYSTEMS_ADDED_FORMAT {
            get {
                return ResourceManager.GetString("MEASUREMENT_SYSTEMS_ADDED_FORMAT", resourceCulture);
            }
        }
        
        public static string MEASUREMENT_UNIT_ADDED_KO {
            get {
                return ResourceManager.GetString("MEASUREMENT_UNIT_ADDED_KO", resourceCulture);
            }
        }
        
        public static string MEASUREMENT_UNIT_ALREADY_ADDED {
            get {
                return ResourceManager.GetString("MEASUREMENT_UNIT_ALREADY_ADDED", resourceCulture);
            }
        }
        
        public static string MEASUREMENT_UNIT_DELETED_KO {
            get {
                return ResourceManager.GetString("MEASUREMENT_UNIT_DELETED_KO", resourceCulture);
            }
        }
        
        public static string MEASUREMENT_UNIT_DELETED_OK {
            get {
                return ResourceManager.GetString("MEASUREMENT_UNIT_DELETED_OK", resourceCulture);
            }
        }
        
        public static string MEASUREMENT_UNIT_EDITION_KO {
            get {
                return ResourceManager.GetString("MEASUREMENT_UNIT_EDITION_KO", resourceCulture);
            }
        }
        
        public static string MEASUREMENT_UNIT_MUST_BE_SELECTED {
            get {
                return ResourceManager.GetString("MEASUREMENT_UNIT_MUST_BE_SELECTED", resourceCulture);
            }
        }
        
        public static string MEASUREMENT_UNITS_ADDED_FORMAT {
            get {
                return ResourceManager.GetString("MEASUREMENT_UNITS_ADDED_FORMAT", resourceCulture);
            }
        }
        
        public static string METADATA_CHECKOSLCKMCONNECTION {
            get {
                return ResourceManager.GetString("METADATA_CHECKOSLCKMCONNECTION", resourceCulture);
            }
        }
        
        public static string METADATA_DESCRIPTIONOSLCKMCONNECTION {
            get {
                return ResourceManager.GetString("METADATA_DESCRIPTIONOSLCKMCONNECTION", resourceCulture);
            }
        }
        
        public static System.Drawing.Icon Metaproperties {
            get {
                object obj = ResourceManager.GetObject("Metaproperties", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        public static string METRIC_EXPORTED_SUCCESSFULLY {
            get {
                return ResourceManager.GetString("METRIC_EXPORTED_SUCCESSFULLY", resourceCulture);
            }
        }
        
        public static string METRIC_EXPORTING_ERROR {
            get {
                return ResourceManager.GetString("METRIC_EXPORTING_ERROR", resourceCulture);
            }
        }
        
        public static string METRIC_IMPORT_NOT_MATCH {
            get {
                return ResourceManager.GetString("METRIC_IMPORT_NOT_MATCH", resourceCulture);
            }
        }
        
        public static string METRIC_IMPORT_PROCESS_STATUS {
            get {
                return ResourceManager.GetString("METRIC_IMPORT_PROCESS_STATUS", resourceCulture);
            }
        }
        
        public static string METRIC_IMPORTED_SUCCESFULLY {
            get {
                return ResourceManager.GetString("METRIC_IMPORTED_SUCCESFULLY", resourceCulture);
            }
        }
        
        public static string METRIC_IMPORTING_ERROR {
            get {
                return ResourceManager.GetString("METRIC_IMPORTING_ERROR", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap Metrics {
            get {
                object obj = ResourceManager.GetObject("Metrics", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string ModificationDateColumn {
            get {
                return ResourceManager.GetString("ModificationDateColumn", resourceCulture);
            }
        }
        
        public static string MODIFY_METRIC_RANGE {
            get {
                return ResourceManager.GetString("MODIFY_METRIC_RANGE", resourceCulture);
            }
        }
        
        public static string MODIFY_SENTENCE {
            get {
                return ResourceManager.GetString("MODIFY_SENTENCE", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap modify2 {
            get {
                object obj = ResourceManager.GetObject("modify2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string MODULE_SELECTOR_HEADER_FORMAT {
            get {
                return ResourceManager.GetString("MODULE_SELECTOR_HEADER_FORMAT", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap ModuleTypes {
            get {
                object obj = ResourceManager.GetObject("ModuleTypes", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string MoreNodesToShowFormat {
            get {
                return ResourceManager.GetString("MoreNodesToShowFormat", resourceCulture);
            }
        }
        
        public static string NAME_CANNOT_BE_EMPTY {
            get {
                return ResourceManager.GetString("NAME_CANNOT_BE_EMPTY", resourceCulture);
            }
        }
        
        public static string NameColumn {
            get {
                return ResourceManager.GetString("NameColumn", resourceCulture);
            }
        }
        
        public static string NEGATIVE_SENTENCE {
            get {
                return ResourceManager.GetString("NEGATIVE_SENTENCE", resourceCulture);
            }
        }
        
        public static string NEW_SUGGESTION_DESCRIPTION {
            get {
                return ResourceManager.GetString("NEW_SUGGESTION_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string NO {
            get {
                return ResourceManager.GetString("NO", resourceCulture);
            }
        }
        
        public static string NO_BATCH_PROCESS {
            get {
                return ResourceManager.GetString("NO_BATCH_PROCESS", resourceCulture);
            }
        }
        
        public static string NO_METRIC_PER_BLOCK_Format {
            get {
                return ResourceManager.GetString("NO_METRIC_PER_BLOCK_Format", resourceCulture);
            }
        }
        
        public static string NO_MODULE_SELECTED {
            get {
                return ResourceManager.GetString("NO_MODULE_SELECTED", resourceCulture);
            }
        }
        
        public static string NO_PASSWORD_CONFIRM {
            get {
                return ResourceManager.GetString("NO_PASSWORD_CONFIRM", resourceCulture);
            }
        }
        
        public static string NO_PROJECTS {
            get {
                return ResourceManager.GetString("NO_PROJECTS", resourceCulture);
            }
        }
        
        public static string NO_TRACE_MOTIVE_AVAILABLE_CREATE_NEW_ONE_Format {
            get {
                return ResourceManager.GetString("NO_TRACE_MOTIVE_AVAILABLE_CREATE_NEW_ONE_Format", resourceCulture);
            }
        }
        
        public static string NONE {
            get {
                return ResourceManager.GetString("NONE", resourceCulture);
            }
        }
        
        public static string NoSemantics {
            get {
                return ResourceManager.GetString("NoSemantics", resourceCulture);
            }
        }
        
        public static string NoSESServerRunning {
            get {
                return ResourceManager.GetString("NoSESServerRunning", resourceCulture);
            }
        }
        
        public static string NOT_PERMISSION_DELETE_POST {
            get {
                return ResourceManager.GetString("NOT_PERMISSION_DELETE_POST", resourceCulture);
            }
        }
        
        public static string NOT_PERMISSION_UPDATE_POST {
            get {
                return ResourceManager.GetString("NOT_PERMISSION_UPDATE_POST", resourceCulture);
            }
        }
        
        public static string NOT_QUALITY_ACCESS {
            get {
                return ResourceManager.GetString("NOT_QUALITY_ACCESS", resourceCulture);
            }
        }
        
        public static string NOT_SAVED_QUALITY {
            get {
                return ResourceManager.GetString("NOT_SAVED_QUALITY", resourceCulture);
            }
        }
        
        public static string NUMBER_OF_REPOSITORIES_FORMAT {
            get {
                return ResourceManager.GetString("NUMBER_OF_REPOSITORIES_FORMAT", resourceCulture);
            }
        }
        
        public static string NumericQualityColumn {
            get {
                return ResourceManager.GetString("NumericQualityColumn", resourceCulture);
            }
        }
        
        public static string ONLY_ONE_MAGNITUDE_MUST_BE_SELECTED {
            get {
                return ResourceManager.GetString("ONLY_ONE_MAGNITUDE_MUST_BE_SELECTED", resourceCulture);
            }
        }
        
        public static string ONLY_ONE_MEASUREMENT_SYSTEM_MUST_BE_SELECTED {
            get {
                return ResourceManager.GetString("ONLY_ONE_MEASUREMENT_SYSTEM_MUST_BE_SELECTED", resourceCulture);
            }
        }
        
        public static string ONLY_ONE_MEASUREMENT_UNIT_MUST_BE_SELECTED {
            get {
                return ResourceManager.GetString("ONLY_ONE_MEASUREMENT_UNIT_MUST_BE_SELECTED", resourceCulture);
            }
        }
        
        public static string ONLY_ONE_REQUIREMENT_MUST_BE_SELECTED_Format {
            get {
                return ResourceManager.GetString("ONLY_ONE_REQUIREMENT_MUST_BE_SELECTED_Format", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap open_panel {
            get {
                object obj = ResourceManager.GetObject("open_panel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string OPEN_REPORT {
            get {
                return ResourceManager.GetString("OPEN_REPORT", resourceCulture);
            }
        }
        
        public static string Opened {
            get {
                return ResourceManager.GetString("Opened", resourceCulture);
            }
        }
        
        public static string OSLC_DNG_PROVIDER_GENERIC {
            get {
                return ResourceManager.GetString("OSLC_DNG_PROVIDER_GENERIC", resourceCulture);
            }
        }
        
        public static string OSLC_DNG_PROVIDER_JAZZ {
            get {
                return ResourceManager.GetString("OSLC_DNG_PROVIDER_JAZZ", resourceCulture);
            }
        }
        
        public static string OSLC_PROJECT_PLURAL {
            get {
                return ResourceManager.GetString("OSLC_PROJECT_PLURAL", resourceCulture);
            }
        }
        
        public static string OSLC_PROJECT_SINGULAR {
            get {
                return ResourceManager.GetString("OSLC_PROJECT_SINGULAR", resourceCulture);
            }
        }
        
        public static string OSLC_STREAM_PLURAL {
            get {
                return ResourceManager.GetString("OSLC_STREAM_PLURAL", resourceCulture);
            }
        }
        
        public static string OSLC_STREAM_SINGULAR {
            get {
                return ResourceManager.GetString("OSLC_STREAM_SINGULAR", resourceCulture);
            }
        }
        
        public static string OSLC_VERSION {
            get {
                return ResourceManager.GetString("OSLC_VERSION", resourceCulture);
            }
        }
        
        public static string OutTracesCounterColumn {
            get {
                return ResourceManager.GetString("OutTracesCounterColumn", resourceCulture);
            }
        }
        
        public static string OVERLAPPING_CANNOT_FIND_REQUIREMENT_Format {
            get {
                return ResourceManager.GetString("OVERLAPPING_CANNOT_FIND_REQUIREMENT_Format", resourceCulture);
            }
        }
        
        public static string OVERLAPPING_DELETE_REQUIREMENT_Format {
            get {
                return ResourceManager.GetString("OVERLAPPING_DELETE_REQUIREMENT_Format", resourceCulture);
            }
        }
        
        public static string OVERLAPPING_TASK_RUN_AGAIN {
            get {
                return ResourceManager.GetString("OVERLAPPING_TASK_RUN_AGAIN", resourceCulture);
            }
        }
        
        public static string OVERLAPPING_TRACE_LOADING {
            get {
                return ResourceManager.GetString("OVERLAPPING_TRACE_LOADING", resourceCulture);
            }
        }
        
        public static string OVERLAPPING_UNABLE_TO_DELETE_REQ_Format {
            get {
                return ResourceManager.GetString("OVERLAPPING_UNABLE_TO_DELETE_REQ_Format", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap owchelp {
            get {
                object obj = ResourceManager.GetObject("owchelp", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap owchelp16x16 {
            get {
                object obj = ResourceManager.GetObject("owchelp16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap owchelp24x24 {
            get {
                object obj = ResourceManager.GetObject("owchelp24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap owchelp32x32 {
            get {
                object obj = ResourceManager.GetObject("owchelp32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Icon ParentIcon {
            get {
                object obj = ResourceManager.GetObject("ParentIcon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        public static string PARSINGNORESULTS {
            get {
                return ResourceManager.GetString("PARSINGNORESULTS", resourceCulture);
            }
        }
        
        public static string PORT_ERROR {
            get {
                return ResourceManager.GetString("PORT_ERROR", resourceCulture);
            }
        }
        
        public static string PostDescriptionCannotBeLeftBlank {
            get {
                return ResourceManager.GetString("PostDescriptionCannotBeLeftBlank", resourceCulture);
            }
        }
        
        public static string PostTitleCannotBeLeftBlank {
            get {
                return ResourceManager.GetString("PostTitleCannotBeLeftBlank", resourceCulture);
            }
        }
        
        public static string PROCESS_SUCCESFUL {
            get {
                return ResourceManager.GetString("PROCESS_SUCCESFUL", resourceCulture);
            }
        }
        
        public static string Processing {
            get {
                return ResourceManager.GetString("Processing", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap Project {
            get {
                object obj = ResourceManager.GetObject("Project", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap ptc_integrity {
            get {
                object obj = ResourceManager.GetObject("ptc-integrity", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string QUALITY_NA {
            get {
                return ResourceManager.GetString("QUALITY_NA", resourceCulture);
            }
        }
        
        public static string QUALITYCONNECTIONSNOTAVAILABLE {
            get {
                return ResourceManager.GetString("QUALITYCONNECTIONSNOTAVAILABLE", resourceCulture);
            }
        }
        
        public static string QualityDateColumn {
            get {
                return ResourceManager.GetString("QualityDateColumn", resourceCulture);
            }
        }
        
        public static string QUALITYDB {
            get {
                return ResourceManager.GetString("QUALITYDB", resourceCulture);
            }
        }
        
        public static string QUALITYDB_CHECKOSLCKMCONNECTION {
            get {
                return ResourceManager.GetString("QUALITYDB_CHECKOSLCKMCONNECTION", resourceCulture);
            }
        }
        
        public static string QualityEvolutionSnapshotViewer_Filter {
            get {
                return ResourceManager.GetString("QualityEvolutionSnapshotViewer_Filter", resourceCulture);
            }
        }
        
        public static string QualityEvolutionViewViewer_Filter {
            get {
                return ResourceManager.GetString("QualityEvolutionViewViewer_Filter", resourceCulture);
            }
        }
        
        public static string QualityLevelColumn {
            get {
                return ResourceManager.GetString("QualityLevelColumn", resourceCulture);
            }
        }
        
        public static string QualitySummaryColumn {
            get {
                return ResourceManager.GetString("QualitySummaryColumn", resourceCulture);
            }
        }
        
        public static string QUESTION_BLOCK_ADD_TO_BATCH_PROCESS_Format {
            get {
                return ResourceManager.GetString("QUESTION_BLOCK_ADD_TO_BATCH_PROCESS_Format", resourceCulture);
            }
        }
        
        public static string QUESTION_BLOCK_METRIC_OVERWRITE_Format {
            get {
                return ResourceManager.GetString("QUESTION_BLOCK_METRIC_OVERWRITE_Format", resourceCulture);
            }
        }
        
        public static string QUESTION_COPY_EXCEL_TEMPLATE_OVERWRITE {
            get {
                return ResourceManager.GetString("QUESTION_COPY_EXCEL_TEMPLATE_OVERWRITE", resourceCulture);
            }
        }
        
        public static string QUESTION_DELETE_MAGNITUDE {
            get {
                return ResourceManager.GetString("QUESTION_DELETE_MAGNITUDE", resourceCulture);
            }
        }
        
        public static string QUESTION_DELETE_MEASUREMENT_SYSTEM {
            get {
                return ResourceManager.GetString("QUESTION_DELETE_MEASUREMENT_SYSTEM", resourceCulture);
            }
        }
        
        public static string QUESTION_DELETE_MEASUREMENT_UNIT {
            get {
                return ResourceManager.GetString("QUESTION_DELETE_MEASUREMENT_UNIT", resourceCulture);
            }
        }
        
        public static string QUESTION_DELETE_TASK {
            get {
                return ResourceManager.GetString("QUESTION_DELETE_TASK", resourceCulture);
            }
        }
        
        public static string QUESTION_EXIT_PROJECT_Format {
            get {
                return ResourceManager.GetString("QUESTION_EXIT_PROJECT_Format", resourceCulture);
            }
        }
        
        public static string QUESTION_INCLUDE_INFO_WITHOUT_FILTER_Format {
            get {
                return ResourceManager.GetString("QUESTION_INCLUDE_INFO_WITHOUT_FILTER_Format", resourceCulture);
            }
        }
        
        public static string QUESTION_QUIT_WITHOUT_SAVING_Format {
            get {
                return ResourceManager.GetString("QUESTION_QUIT_WITHOUT_SAVING_Format", resourceCulture);
            }
        }
        
        public static string QUESTION_RECALCULATE_ALL_QUALITY_Format {
            get {
                return ResourceManager.GetString("QUESTION_RECALCULATE_ALL_QUALITY_Format", resourceCulture);
            }
        }
        
        public static string QUESTION_RECALCULATE_QUALITY_Format {
            get {
                return ResourceManager.GetString("QUESTION_RECALCULATE_QUALITY_Format", resourceCulture);
            }
        }
        
        public static string QUESTION_REFRESH_REQ_DATA_Format {
            get {
                return ResourceManager.GetString("QUESTION_REFRESH_REQ_DATA_Format", resourceCulture);
            }
        }
        
        public static string QUESTION_SAVE_QUALITY_DATA_Format {
            get {
                return ResourceManager.GetString("QUESTION_SAVE_QUALITY_DATA_Format", resourceCulture);
            }
        }
        
        public static string QUESTION_SAVE_REQ_DATA_Format {
            get {
                return ResourceManager.GetString("QUESTION_SAVE_REQ_DATA_Format", resourceCulture);
            }
        }
        
        public static string QUESTION_UPDATE_AFFECT_ALL_QUALITY {
            get {
                return ResourceManager.GetString("QUESTION_UPDATE_AFFECT_ALL_QUALITY", resourceCulture);
            }
        }
        
        public static string RANGES_OK {
            get {
                return ResourceManager.GetString("RANGES_OK", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap rat_background {
            get {
                object obj = ResourceManager.GetObject("rat_background", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Icon Rat_Icon {
            get {
                object obj = ResourceManager.GetObject("Rat_Icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        public static System.Drawing.Bitmap rat_logo {
            get {
                object obj = ResourceManager.GetObject("rat_logo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string RATIONALE_SENTENCE {
            get {
                return ResourceManager.GetString("RATIONALE_SENTENCE", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap refresh {
            get {
                object obj = ResourceManager.GetObject("refresh", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap refresh16x16 {
            get {
                object obj = ResourceManager.GetObject("refresh16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string REGISTER_MODIFIED {
            get {
                return ResourceManager.GetString("REGISTER_MODIFIED", resourceCulture);
            }
        }
        
        public static string REGISTRY_PROBLEMCORRECTED {
            get {
                return ResourceManager.GetString("REGISTRY_PROBLEMCORRECTED", resourceCulture);
            }
        }
        
        public static string REGISTRY_PROBLEMNOTCORRECTED {
            get {
                return ResourceManager.GetString("REGISTRY_PROBLEMNOTCORRECTED", resourceCulture);
            }
        }
        
        public static string REMOVE_BLOCK_QUALITY_INFO_QUESTION_Format {
            get {
                return ResourceManager.GetString("REMOVE_BLOCK_QUALITY_INFO_QUESTION_Format", resourceCulture);
            }
        }
        
        public static string REMOVE_PROJECT_QUALITY_INFO_QUESTION_Format {
            get {
                return ResourceManager.GetString("REMOVE_PROJECT_QUALITY_INFO_QUESTION_Format", resourceCulture);
            }
        }
        
        public static System.Drawing.Icon report {
            get {
                object obj = ResourceManager.GetObject("report", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        public static string ReportPagesFormat {
            get {
                return ResourceManager.GetString("ReportPagesFormat", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap reqif {
            get {
                object obj = ResourceManager.GetObject("reqif", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string REQIF_COULD_NOT_GENERATE_EQA_EMPTY_BLOCKCONFIGS {
            get {
                return ResourceManager.GetString("REQIF_COULD_NOT_GENERATE_EQA_EMPTY_BLOCKCONFIGS", resourceCulture);
            }
        }
        
        public static string REQIF_COULD_NOT_GENERATE_EQA_ERROR_SERIALIZING {
            get {
                return ResourceManager.GetString("REQIF_COULD_NOT_GENERATE_EQA_ERROR_SERIALIZING", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap reqif1 {
            get {
                object obj = ResourceManager.GetObject("reqif1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap reqif32 {
            get {
                object obj = ResourceManager.GetObject("reqif32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap reqif32T {
            get {
                object obj = ResourceManager.GetObject("reqif32T", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap reqtify {
            get {
                object obj = ResourceManager.GetObject("reqtify", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string REQUIREMENT_MUST_BE_SELECTED_Format {
            get {
                return ResourceManager.GetString("REQUIREMENT_MUST_BE_SELECTED_Format", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap quarinor {
            get {
                object obj = ResourceManager.GetObject("quarinor", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap quarinor_background {
            get {
                object obj = ResourceManager.GetObject("quarinor_background", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Icon Quarinor_Icon {
            get {
                object obj = ResourceManager.GetObject("Quarinor_Icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        public static System.Drawing.Bitmap quarinor_logo {
            get {
                object obj = ResourceManager.GetObject("quarinor_logo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap quarinor16x16 {
            get {
                object obj = ResourceManager.GetObject("quarinor16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap quarinor32x32 {
            get {
                object obj = ResourceManager.GetObject("quarinor32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string RQSSERVICEISNOTRUNNING {
            get {
                return ResourceManager.GetString("RQSSERVICEISNOTRUNNING", resourceCulture);
            }
        }
        
        public static string SAME_BLOCK_SELECTED_Format {
            get {
                return ResourceManager.GetString("SAME_BLOCK_SELECTED_Format", resourceCulture);
            }
        }
        
        public static string SAVE_REQUIREMENT_QUALITY_IN_BLOCK_DISABLED_SO_EDITION_DISABLED_FORMAT {
            get {
                return ResourceManager.GetString("SAVE_REQUIREMENT_QUALITY_IN_BLOCK_DISABLED_SO_EDITION_DISABLED_FORMAT", resourceCulture);
            }
        }
        
        public static string SAVE_REQUIREMENT_QUALITY_IN_BLOCK_DISABLED_SO_SAVING_DISABLED_EXCEPT_MANUAL_QUALITY_FORMAT {
            get {
                return ResourceManager.GetString("SAVE_REQUIREMENT_QUALITY_IN_BLOCK_DISABLED_SO_SAVING_DISABLED_EXCEPT_MANUAL_QUALITY_FORM" +
                        "AT", resourceCulture);
            }
        }
        
        public static string ScopeNote {
            get {
                return ResourceManager.GetString("ScopeNote", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap search_9_16 {
            get {
                object obj = ResourceManager.GetObject("search-9-16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string SELECT_A_BOILER_PLATE_GROUP {
            get {
                return ResourceManager.GetString("SELECT_A_BOILER_PLATE_GROUP", resourceCulture);
            }
        }
        
        public static string SELECT_ANY_BLOCK_Format {
            get {
                return ResourceManager.GetString("SELECT_ANY_BLOCK_Format", resourceCulture);
            }
        }
        
        public static string SELECT_BLOCK_FROM_DSN_Format {
            get {
                return ResourceManager.GetString("SELECT_BLOCK_FROM_DSN_Format", resourceCulture);
            }
        }
        
        public static string SELECT_COLUMN {
            get {
                return ResourceManager.GetString("SELECT_COLUMN", resourceCulture);
            }
        }
        
        public static string SELECT_ITEM {
            get {
                return ResourceManager.GetString("SELECT_ITEM", resourceCulture);
            }
        }
        
        public static string SELECT_MULTIPLE_BLOCKS_INSTRUCTIONS_Format {
            get {
                return ResourceManager.GetString("SELECT_MULTIPLE_BLOCKS_INSTRUCTIONS_Format", resourceCulture);
            }
        }
        
        public static string SELECT_SINGLE_BLOCK_INSTRUCTIONS_Format {
            get {
                return ResourceManager.GetString("SELECT_SINGLE_BLOCK_INSTRUCTIONS_Format", resourceCulture);
            }
        }
        
        public static string SelectAllBlocks {
            get {
                return ResourceManager.GetString("SelectAllBlocks", resourceCulture);
            }
        }
        
        public static string SelectAllBlocksForSelectedProj {
            get {
                return ResourceManager.GetString("SelectAllBlocksForSelectedProj", resourceCulture);
            }
        }
        
        public static string SelectBlocks {
            get {
                return ResourceManager.GetString("SelectBlocks", resourceCulture);
            }
        }
        
        public static string SELECTED_OPTION_FORMAT {
            get {
                return ResourceManager.GetString("SELECTED_OPTION_FORMAT", resourceCulture);
            }
        }
        
        public static string SELECTED_SHORT_OPTION_FORMAT {
            get {
                return ResourceManager.GetString("SELECTED_SHORT_OPTION_FORMAT", resourceCulture);
            }
        }
        
        public static string SELECTEDOSLCKMPROJECTNEED {
            get {
                return ResourceManager.GetString("SELECTEDOSLCKMPROJECTNEED", resourceCulture);
            }
        }
        
        public static string SelectNoneBlocks {
            get {
                return ResourceManager.GetString("SelectNoneBlocks", resourceCulture);
            }
        }
        
        public static string SelectNoneBlocksForSelectedProj {
            get {
                return ResourceManager.GetString("SelectNoneBlocksForSelectedProj", resourceCulture);
            }
        }
        
        public static string ServerNotFound {
            get {
                return ResourceManager.GetString("ServerNotFound", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap settings_17_16 {
            get {
                object obj = ResourceManager.GetObject("settings-17-16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap settings_17_161 {
            get {
                object obj = ResourceManager.GetObject("settings-17-161", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string SHOW_ADVANCED_DOORS_CONFIGURATION_PARAMETERS {
            get {
                return ResourceManager.GetString("SHOW_ADVANCED_DOORS_CONFIGURATION_PARAMETERS", resourceCulture);
            }
        }
        
        public static string SHOW_AVAILABLE_RMS_CONNECTIONS {
            get {
                return ResourceManager.GetString("SHOW_AVAILABLE_RMS_CONNECTIONS", resourceCulture);
            }
        }
        
        public static string SHOW_COMPONENTS {
            get {
                return ResourceManager.GetString("SHOW_COMPONENTS", resourceCulture);
            }
        }
        
        public static string ShowMenuOnTheLeft {
            get {
                return ResourceManager.GetString("ShowMenuOnTheLeft", resourceCulture);
            }
        }
        
        public static System.Drawing.Icon SpainLanguage {
            get {
                object obj = ResourceManager.GetObject("SpainLanguage", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        public static string SPECULATIVE_SENTENCE {
            get {
                return ResourceManager.GetString("SPECULATIVE_SENTENCE", resourceCulture);
            }
        }
        
        public static string SQATextualTemplateFilter {
            get {
                return ResourceManager.GetString("SQATextualTemplateFilter", resourceCulture);
            }
        }
        
        public static string SQLServerQualityServerPathFormat {
            get {
                return ResourceManager.GetString("SQLServerQualityServerPathFormat", resourceCulture);
            }
        }
        
        public static string SQLServerQualityServerPathFormat1 {
            get {
                return ResourceManager.GetString("SQLServerQualityServerPathFormat1", resourceCulture);
            }
        }
        
        public static string STATE_MANUAL {
            get {
                return ResourceManager.GetString("STATE_MANUAL", resourceCulture);
            }
        }
        
        public static string STATE_PROCESS {
            get {
                return ResourceManager.GetString("STATE_PROCESS", resourceCulture);
            }
        }
        
        public static string STATE_PROCESS_OR_MANUAL {
            get {
                return ResourceManager.GetString("STATE_PROCESS_OR_MANUAL", resourceCulture);
            }
        }
        
        public static string STATE_PROCESS_SCHEDULED {
            get {
                return ResourceManager.GetString("STATE_PROCESS_SCHEDULED", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap statistics32x32 {
            get {
                object obj = ResourceManager.GetObject("statistics32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string Status_Ready {
            get {
                return ResourceManager.GetString("Status_Ready", resourceCulture);
            }
        }
        
        public static System.Drawing.Icon stop16 {
            get {
                object obj = ResourceManager.GetObject("stop16", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        public static string STRING_CAPITALIZE_FORMAT {
            get {
                return ResourceManager.GetString("STRING_CAPITALIZE_FORMAT", resourceCulture);
            }
        }
        
        public static string SUBJETIVE_SENTENCE {
            get {
                return ResourceManager.GetString("SUBJETIVE_SENTENCE", resourceCulture);
            }
        }
        
        public static string SUGGESTION_CREATED_SUCCESSFULLY {
            get {
                return ResourceManager.GetString("SUGGESTION_CREATED_SUCCESSFULLY", resourceCulture);
            }
        }
        
        public static string SUGGESTIONS_CREATED_SUCCESSFULLY {
            get {
                return ResourceManager.GetString("SUGGESTIONS_CREATED_SUCCESSFULLY", resourceCulture);
            }
        }
        
        public static string SuggestionsTitle {
            get {
                return ResourceManager.GetString("SuggestionsTitle", resourceCulture);
            }
        }
        
        public static string SURE_DELETE_TERMS {
            get {
                return ResourceManager.GetString("SURE_DELETE_TERMS", resourceCulture);
            }
        }
        
        public static string SURE_DELETE_VERBS {
            get {
                return ResourceManager.GetString("SURE_DELETE_VERBS", resourceCulture);
            }
        }
        
        public static string SwitchConnectDisconnectRepositoryLabel {
            get {
                return ResourceManager.GetString("SwitchConnectDisconnectRepositoryLabel", resourceCulture);
            }
        }
        
        public static string TERM {
            get {
                return ResourceManager.GetString("TERM", resourceCulture);
            }
        }
        
        public static string TERM_NOT_DELETED {
            get {
                return ResourceManager.GetString("TERM_NOT_DELETED", resourceCulture);
            }
        }
        
        public static string TERM_NOT_INSERTED {
            get {
                return ResourceManager.GetString("TERM_NOT_INSERTED", resourceCulture);
            }
        }
        
        public static string TERM_NOT_MODIFIED {
            get {
                return ResourceManager.GetString("TERM_NOT_MODIFIED", resourceCulture);
            }
        }
        
        public static string TERM_SUGGESTION_FORM_TITLE {
            get {
                return ResourceManager.GetString("TERM_SUGGESTION_FORM_TITLE", resourceCulture);
            }
        }
        
        public static string TERMS_ADDED_SUCCESSFULLY {
            get {
                return ResourceManager.GetString("TERMS_ADDED_SUCCESSFULLY", resourceCulture);
            }
        }
        
        public static string TEST_CONNECTING_KO {
            get {
                return ResourceManager.GetString("TEST_CONNECTING_KO", resourceCulture);
            }
        }
        
        public static string TEST_CONNECTING_OK {
            get {
                return ResourceManager.GetString("TEST_CONNECTING_OK", resourceCulture);
            }
        }
        
        public static System.Drawing.Icon Text {
            get {
                object obj = ResourceManager.GetObject("Text", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        public static string TitleColumn {
            get {
                return ResourceManager.GetString("TitleColumn", resourceCulture);
            }
        }
        
        public static string TRACE_ERROR_Format {
            get {
                return ResourceManager.GetString("TRACE_ERROR_Format", resourceCulture);
            }
        }
        
        public static string TRACE_SELECT_ITEM_Format {
            get {
                return ResourceManager.GetString("TRACE_SELECT_ITEM_Format", resourceCulture);
            }
        }
        
        public static string TracesCounterColumn {
            get {
                return ResourceManager.GetString("TracesCounterColumn", resourceCulture);
            }
        }
        
        public static string UnableToOpenProject {
            get {
                return ResourceManager.GetString("UnableToOpenProject", resourceCulture);
            }
        }
        
        public static System.Drawing.Icon UnitedKingdomLanguage {
            get {
                object obj = ResourceManager.GetObject("UnitedKingdomLanguage", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        public static string UnselectBlocks {
            get {
                return ResourceManager.GetString("UnselectBlocks", resourceCulture);
            }
        }
        
        public static string UPDATE_PROCESS_SUCESSFUL {
            get {
                return ResourceManager.GetString("UPDATE_PROCESS_SUCESSFUL", resourceCulture);
            }
        }
        
        public static string UPDATED {
            get {
                return ResourceManager.GetString("UPDATED", resourceCulture);
            }
        }
        
        public static string UrlColumn {
            get {
                return ResourceManager.GetString("UrlColumn", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap users32x32 {
            get {
                object obj = ResourceManager.GetObject("users32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string VALID_KEY {
            get {
                return ResourceManager.GetString("VALID_KEY", resourceCulture);
            }
        }
        
        public static string VALIDATE_KEY {
            get {
                return ResourceManager.GetString("VALIDATE_KEY", resourceCulture);
            }
        }
        
        public static string ValidationEvolutionSnapshotViewer_Filter {
            get {
                return ResourceManager.GetString("ValidationEvolutionSnapshotViewer_Filter", resourceCulture);
            }
        }
        
        public static string VandVEvolution_ValidationView_Viewer_Filter {
            get {
                return ResourceManager.GetString("VandVEvolution_ValidationView_Viewer_Filter", resourceCulture);
            }
        }
        
        public static string VandVEvolution_VerificationView_Viewer_Filter {
            get {
                return ResourceManager.GetString("VandVEvolution_VerificationView_Viewer_Filter", resourceCulture);
            }
        }
        
        public static string VERB {
            get {
                return ResourceManager.GetString("VERB", resourceCulture);
            }
        }
        
        public static string VERB_NOT_DELETED {
            get {
                return ResourceManager.GetString("VERB_NOT_DELETED", resourceCulture);
            }
        }
        
        public static string VERB_NOT_INSERTED {
            get {
                return ResourceManager.GetString("VERB_NOT_INSERTED", resourceCulture);
            }
        }
        
        public static string VERB_NOT_MODIFIED {
            get {
                return ResourceManager.GetString("VERB_NOT_MODIFIED", resourceCulture);
            }
        }
        
        public static string VERBS_ADDED_SUCCESSFULLY {
            get {
                return ResourceManager.GetString("VERBS_ADDED_SUCCESSFULLY", resourceCulture);
            }
        }
        
        public static string VerificationEvolutionSnapshotViewer_Filter {
            get {
                return ResourceManager.GetString("VerificationEvolutionSnapshotViewer_Filter", resourceCulture);
            }
        }
        
        public static string VersionCounterColumn {
            get {
                return ResourceManager.GetString("VersionCounterColumn", resourceCulture);
            }
        }
        
        public static string VersionTitleFormat {
            get {
                return ResourceManager.GetString("VersionTitleFormat", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap talraria_requirements {
            get {
                object obj = ResourceManager.GetObject("talraria_requirements", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string TalrariaRequirementsUsersValidationSystem {
            get {
                return ResourceManager.GetString("TalrariaRequirementsUsersValidationSystem", resourceCulture);
            }
        }
        
        public static string WindowsDomainValidationSystem {
            get {
                return ResourceManager.GetString("WindowsDomainValidationSystem", resourceCulture);
            }
        }
        
        public static string WITHOUT_METRIC {
            get {
                return ResourceManager.GetString("WITHOUT_METRIC", resourceCulture);
            }
        }
        
        public static string WITHOUT_QUALITY_DATE {
            get {
                return ResourceManager.GetString("WITHOUT_QUALITY_DATE", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap xml {
            get {
                object obj = ResourceManager.GetObject("xml", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap xmlT {
            get {
                object obj = ResourceManager.GetObject("xmlT", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string YES {
            get {
                return ResourceManager.GetString("YES", resourceCulture);
            }
        }
    }
}
