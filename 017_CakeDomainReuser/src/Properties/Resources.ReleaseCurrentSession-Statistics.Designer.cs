namespace Cake.DomainReuser.Properties {
    using System;
    
    
    /// <summary>
    ///   Clase de recurso fuertemente tipado, para buscar cadenas traducidas, etc.
    /// </summary>
    // StronglyTypedResourceBuilder generó automáticamente esta clase
    // a través de una herramienta como ResGen o Visual Studio.
    // Para agregar o quitar un miembro, edite el archivo .ResX y, a continuación, vuelva a ejecutar ResGen
    // con la opción /str o recompile su proyecto de VC#.
    public partial class Resources {

        /// <summary>
        ///   Busca una cadena traducida similar a Release current session.
        /// </summary>
        public static string RELEASECURRENTSESSIONSPLASHMESSAGE {
            get {
                return ResourceManager.GetString("RELEASECURRENTSESSIONSPLASHMESSAGE", resourceCulture);
            }
        }
        
  
        /// <summary>
        ///   Busca una cadena traducida similar a Reload Cake Engine?.
        /// </summary>
        public static string RELOAD_CAKE_ENGINE_QUESTION {
            get {
                return ResourceManager.GetString("RELOAD_CAKE_ENGINE_QUESTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Inference rule has been removed.
        /// </summary>
        public static string REMOVE_1_INFERENCE_RULE_OK {
            get {
                return ResourceManager.GetString("REMOVE_1_INFERENCE_RULE_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Remove 1 inference rule from domain?.
        /// </summary>
        public static string REMOVE_1_INFERENCE_RULE_QUESTION {
            get {
                return ResourceManager.GetString("REMOVE_1_INFERENCE_RULE_QUESTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a ¿Remove 1 semantic?.
        /// </summary>
        public static string REMOVE_1_TERM_OF_THESAURUS_QUESTION {
            get {
                return ResourceManager.GetString("REMOVE_1_TERM_OF_THESAURUS_QUESTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a (0) inference rules successfully removed.
        /// </summary>
        public static string REMOVE_N_INFERENCE_RULE_OK_FORMAT {
            get {
                return ResourceManager.GetString("REMOVE_N_INFERENCE_RULE_OK_FORMAT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Remove ({0}) inference rules?.
        /// </summary>
        public static string REMOVE_N_INFERENCE_RULE_QUESTION_FORMAT {
            get {
                return ResourceManager.GetString("REMOVE_N_INFERENCE_RULE_QUESTION_FORMAT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Term was deleted from list of terms.
        /// </summary>
        public static string REMOVE_TERM_FROM_RESULTS_LIST {
            get {
                return ResourceManager.GetString("REMOVE_TERM_FROM_RESULTS_LIST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Remove relation-term substitutes.
        /// </summary>
        public static string RemoveRelationTermSubstitutes {
            get {
                return ResourceManager.GetString("RemoveRelationTermSubstitutes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Rename term?.
        /// </summary>
        public static string RenameTerm {
            get {
                return ResourceManager.GetString("RenameTerm", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida similar a Repetitive ({0}).
        /// </summary>
        public static string REPETITIVE_FORMAT {
            get {
                return ResourceManager.GetString("REPETITIVE_FORMAT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a There is a Repetitive slot. If you add a repetitive the slot will be lost. Are you sure?.
        /// </summary>
        public static string REPETITIVE_SLOT_IF_ADD_REPETITIVE_WILL_BE_LOST_QUESTION {
            get {
                return ResourceManager.GetString("REPETITIVE_SLOT_IF_ADD_REPETITIVE_WILL_BE_LOST_QUESTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Repetitive.
        /// </summary>
        public static string RepetitiveLabel {
            get {
                return ResourceManager.GetString("RepetitiveLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Report.
        /// </summary>
        public static string Report {
            get {
                return ResourceManager.GetString("Report", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a ¿Înfo. about slots will be deleted. Could take long, do it?.
        /// </summary>
        public static string REPORT_DELETE_FREQUENCIES {
            get {
                return ResourceManager.GetString("REPORT_DELETE_FREQUENCIES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a ((System.Drawing.Bitmap)(resources.GetObject("Report4")));.
        /// </summary>
        public static System.Drawing.Bitmap Report4 {
            get {
                object obj = ResourceManager.GetObject("Report4", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Requirement.
        /// </summary>
        public static string Requirement {
            get {
                return ResourceManager.GetString("Requirement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Requirement deleted.
        /// </summary>
        public static string RequirementDeleted {
            get {
                return ResourceManager.GetString("RequirementDeleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Do you want to reset Patterns index?.
        /// </summary>
        public static string RESET_PATTERNS_SOLR_INDEX_QUESTION {
            get {
                return ResourceManager.GetString("RESET_PATTERNS_SOLR_INDEX_QUESTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a ((System.Drawing.Bitmap)(resources.GetObject("resistor2")));.
        /// </summary>
        public static System.Drawing.Bitmap resistor2 {
            get {
                object obj = ResourceManager.GetObject("resistor2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a ((System.Drawing.Bitmap)(resources.GetObject("resistor2_16x161")));.
        /// </summary>
        public static System.Drawing.Bitmap resistor2_16x161 {
            get {
                object obj = ResourceManager.GetObject("resistor2_16x161", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Add complex restriction.
        /// </summary>
        public static string RestricionAddComplexMenuItem {
            get {
                return ResourceManager.GetString("RestricionAddComplexMenuItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Add.
        /// </summary>
        public static string RestricionAddMenuItem {
            get {
                return ResourceManager.GetString("RestricionAddMenuItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Delete.
        /// </summary>
        public static string RestricionDeleteMenuItem {
            get {
                return ResourceManager.GetString("RestricionDeleteMenuItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Duplicate.
        /// </summary>
        public static string RestricionDuplicateMenuItem {
            get {
                return ResourceManager.GetString("RestricionDuplicateMenuItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Edit.
        /// </summary>
        public static string RestricionEditMenuItem {
            get {
                return ResourceManager.GetString("RestricionEditMenuItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Restriction list.
        /// </summary>
        public static string RestrictionGroupBox {
            get {
                return ResourceManager.GetString("RestrictionGroupBox", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Restriction No..
        /// </summary>
        public static string RestrictionNumberLabel {
            get {
                return ResourceManager.GetString("RestrictionNumberLabel", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida similar a Result.
        /// </summary>
        public static string Result {
            get {
                return ResourceManager.GetString("Result", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Results.
        /// </summary>
        public static string ResultsArtifactGroupBoxText {
            get {
                return ResourceManager.GetString("ResultsArtifactGroupBoxText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Calculating...
        /// </summary>
        public static string RETRIEVAL_CALCULATING {
            get {
                return ResourceManager.GetString("RETRIEVAL_CALCULATING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Config name: &quot;{0}&quot;.
        /// </summary>
        public static string RETRIEVAL_CONFIG_FORMAT {
            get {
                return ResourceManager.GetString("RETRIEVAL_CONFIG_FORMAT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Retrieval configuration is not selected yet.
        /// </summary>
        public static string RETRIEVAL_CONFIGURATION_NOT_SELECTED {
            get {
                return ResourceManager.GetString("RETRIEVAL_CONFIGURATION_NOT_SELECTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Optimal configuration &quot;{0}&quot; retrieved in {1}.
        /// </summary>
        public static string RETRIEVAL_DONE_IN_FORMAT {
            get {
                return ResourceManager.GetString("RETRIEVAL_DONE_IN_FORMAT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a An error has ocurred, try again.
        /// </summary>
        public static string RETRIEVAL_ERROR_TRY_AGAIN {
            get {
                return ResourceManager.GetString("RETRIEVAL_ERROR_TRY_AGAIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Retrieval - Config {0}.
        /// </summary>
        public static string RetrievalConfigurationName {
            get {
                return ResourceManager.GetString("RetrievalConfigurationName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Retrieval - Config (TEST).
        /// </summary>
        public static string RetrievalConfigurationName_Test {
            get {
                return ResourceManager.GetString("RetrievalConfigurationName_Test", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Retrieving information from DB.
        /// </summary>
        public static string RETRIEVING_STATS_FROM_DB {
            get {
                return ResourceManager.GetString("RETRIEVING_STATS_FROM_DB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Revision comments.
        /// </summary>
        public static string REVISIONCOMMENTS {
            get {
                return ResourceManager.GetString("REVISIONCOMMENTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a An error has ocurred and the change has not been saved..
        /// </summary>
        public static string ROLE_ERROR {
            get {
                return ResourceManager.GetString("ROLE_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Roles.
        /// </summary>
        public static string Roles {
            get {
                return ResourceManager.GetString("Roles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Icon similar a (Icono).
        /// </summary>
        public static System.Drawing.Icon quarinor {
            get {
                object obj = ResourceManager.GetObject("quarinor", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        /// <summary>
        ///   Busca una cadena traducida similar a (ERROR) Formalization order: Pattern-RshpType ({0}) overwrites Term-RshpTypes ({1})!!.
        /// </summary>
        public static string RSHP_FORMALIZATION_ORDER_PATTERN_RELATIONSHIP_TYPE_OVERWRITES_TERM_RELATIONSHIP_TYPE_FORMAT {
            get {
                return ResourceManager.GetString("RSHP_FORMALIZATION_ORDER_PATTERN_RELATIONSHIP_TYPE_OVERWRITES_TERM_RELATIONSHIP_TYPE_FORMAT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a (ERROR) Formalization order: Term-RshpTypes ({0}) overwrites Pattern-RshpType ({1})!!.
        /// </summary>
        public static string RSHP_FORMALIZATION_ORDER_TERM_RELATIONSHIP_TYPE_OVERWRITES_PATTERN_RELATIONSHIP_TYPE_FORMAT {
            get {
                return ResourceManager.GetString("RSHP_FORMALIZATION_ORDER_TERM_RELATIONSHIP_TYPE_OVERWRITES_PATTERN_RELATIONSHIP_TYPE_FORMAT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Term Relationship from pattern have invalid value for side {0}. Logic value 0 or 1 expected..
        /// </summary>
        public static string RSHP_SIDE_IN_FORMALIZATIONS_INVALID {
            get {
                return ResourceManager.GetString("RSHP_SIDE_IN_FORMALIZATIONS_INVALID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a The domain relationship type and its associated terms have been saved..
        /// </summary>
        public static string RshpAddedToDomainOkMessage {
            get {
                return ResourceManager.GetString("RshpAddedToDomainOkMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Admin logic engine actions is unable to Save the Relation Type to the Domain.

        ///Attempt: {0}

        ///Details: {1}.
        /// </summary>
        public static string RshpAddenToDomainFailFormat {
            get {
                return ResourceManager.GetString("RshpAddenToDomainFailFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a {0} - Relationships.
        /// </summary>
        public static string RSHPS_NUMBER_FORMAT {
            get {
                return ResourceManager.GetString("RSHPS_NUMBER_FORMAT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Relationships Type With Terms.
        /// </summary>
        public static string RSHPTYPESWITHTERMS {
            get {
                return ResourceManager.GetString("RSHPTYPESWITHTERMS", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida similar a Not saving. The text is empty..
        /// </summary>
        public static string RTF_DOCUMENT_EMPTY {
            get {
                return ResourceManager.GetString("RTF_DOCUMENT_EMPTY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a RTF file not saved..
        /// </summary>
        public static string RTF_DOCUMENT_NOT_SAVED {
            get {
                return ResourceManager.GetString("RTF_DOCUMENT_NOT_SAVED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Do you want to save changes in current document?.
        /// </summary>
        public static string RTF_DOCUMENT_SAVE_QUESTION {
            get {
                return ResourceManager.GetString("RTF_DOCUMENT_SAVE_QUESTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a RTF file successfully saved.
        /// </summary>
        public static string RTF_DOCUMENT_SAVED_OK {
            get {
                return ResourceManager.GetString("RTF_DOCUMENT_SAVED_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a The file is too long to be displayed.

        ///Do you want to solve links and display it anyway?.
        /// </summary>
        public static string RTF_TOO_LONG_OPEN_QUESTION {
            get {
                return ResourceManager.GetString("RTF_TOO_LONG_OPEN_QUESTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a The file is too long to be displayed..
        /// </summary>
        public static string RTF_TOO_TOO_LONG_OPEN_QUESTION {
            get {
                return ResourceManager.GetString("RTF_TOO_TOO_LONG_OPEN_QUESTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Inference rule already exists..
        /// </summary>
        public static string RULE_ALREADY_EXISTS {
            get {
                return ResourceManager.GetString("RULE_ALREADY_EXISTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Rule Editor.
        /// </summary>
        public static string RULE_EDITOR {
            get {
                return ResourceManager.GetString("RULE_EDITOR", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida similar a Select a rule to remove..
        /// </summary>
        public static string RULE_NOT_SELECTED {
            get {
                return ResourceManager.GetString("RULE_NOT_SELECTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a El peso de la regla {0} debe estar entre 0 y 1. Las reglas del grupo tendrán que cumplir ademas que la suma de sus pesos sea igual a 1.
        ///.
        /// </summary>
        public static string RULE_WEIGHT_INSIDE_GROUP_FORMAT {
            get {
                return ResourceManager.GetString("RULE_WEIGHT_INSIDE_GROUP_FORMAT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a ((System.Drawing.Bitmap)(resources.GetObject("Rule16")));.
        /// </summary>
        public static System.Drawing.Bitmap Rule16 {
            get {
                object obj = ResourceManager.GetObject("Rule16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Rule execution.
        /// </summary>
        public static string RuleExecutionCaption {
            get {
                return ResourceManager.GetString("RuleExecutionCaption", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida similar a Rule could not be executed..
        /// </summary>
        public static string RuleExecutionNotCompile {
            get {
                return ResourceManager.GetString("RuleExecutionNotCompile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Rule option.
        /// </summary>
        public static string RuleOption {
            get {
                return ResourceManager.GetString("RuleOption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Inference Rules &amp; Rules execution.
        /// </summary>
        public static string Rules {
            get {
                return ResourceManager.GetString("Rules", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida similar a Exceptions.
        /// </summary>
        public static string S_Exceptions {
            get {
                return ResourceManager.GetString("S_Exceptions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Save artifacts? .
        /// </summary>
        public static string SAVE_ARTIFACTS {
            get {
                return ResourceManager.GetString("SAVE_ARTIFACTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a There are unsaved changes in other plugins. Please save changes before using database copy feature..
        /// </summary>
        public static string SAVE_CHANGES_BEFORE_COPY_DATABASE {
            get {
                return ResourceManager.GetString("SAVE_CHANGES_BEFORE_COPY_DATABASE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Please save changes or undo all the Patterns before Generate Terms (for security)..
        /// </summary>
        public static string SAVE_CHANGES_BEFORE_GENERATE_TERMS {
            get {
                return ResourceManager.GetString("SAVE_CHANGES_BEFORE_GENERATE_TERMS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Save changes?.
        /// </summary>
        public static string SAVE_CHANGES_QUESTION {
            get {
                return ResourceManager.GetString("SAVE_CHANGES_QUESTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Saving and federating changes....
        /// </summary>
        public static string SAVING_AND_FEDERATING_CHANGES {
            get {
                return ResourceManager.GetString("SAVING_AND_FEDERATING_CHANGES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Saving current metamodel in a new database named &apos;{0}&apos;....
        /// </summary>
        public static string SAVING_ANOTHER_DATABASE {
            get {
                return ResourceManager.GetString("SAVING_ANOTHER_DATABASE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a ((System.Drawing.Bitmap)(resources.GetObject("SCM_Metadata_Checklist")));.
        /// </summary>
        public static System.Drawing.Bitmap SCM_Metadata_Checklist {
            get {
                object obj = ResourceManager.GetObject("SCM_Metadata_Checklist", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a SCM Term Selector.
        /// </summary>
        public static string SCM_Term_Selector {
            get {
                return ResourceManager.GetString("SCM_Term_Selector", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a SCM Term Selector (With metas).
        /// </summary>
        public static string SCM_Term_Selector_With_Metas {
            get {
                return ResourceManager.GetString("SCM_Term_Selector_With_Metas", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida similar a SCM Term Selector (With models).
        /// </summary>
        public static string SCM_Term_Selector_With_Models {
            get {
                return ResourceManager.GetString("SCM_Term_Selector_With_Models", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Create new metadata container at this level.
        /// </summary>
        public static string SCM_TREE_CONTEXT_MENU_ADD_NEW_CONTAINER {
            get {
                return ResourceManager.GetString("SCM_TREE_CONTEXT_MENU_ADD_NEW_CONTAINER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Create new &apos;{0}&apos; metadata container at this level.
        /// </summary>
        public static string SCM_TREE_CONTEXT_MENU_ADD_NEW_CONTAINER_FORMAT {
            get {
                return ResourceManager.GetString("SCM_TREE_CONTEXT_MENU_ADD_NEW_CONTAINER_FORMAT", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida similar a Create new metadata item at this level.
        /// </summary>
        public static string SCM_TREE_CONTEXT_MENU_ADD_NEW_METADATA {
            get {
                return ResourceManager.GetString("SCM_TREE_CONTEXT_MENU_ADD_NEW_METADATA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Add new metadata value (as &apos;{0}&apos; of &apos;{1}&apos;).
        /// </summary>
        public static string SCM_TREE_CONTEXT_MENU_ADD_NEW_VALUE_FORMAT {
            get {
                return ResourceManager.GetString("SCM_TREE_CONTEXT_MENU_ADD_NEW_VALUE_FORMAT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a View.
        /// </summary>
        public static string SCM_VIEW {
            get {
                return ResourceManager.GetString("SCM_VIEW", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a ((System.Drawing.Bitmap)(resources.GetObject("search")));.
        /// </summary>
        public static System.Drawing.Bitmap search {
            get {
                object obj = ResourceManager.GetObject("search", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Search fields.
        /// </summary>
        public static string Search_fields {
            get {
                return ResourceManager.GetString("Search_fields", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Search Engines.
        /// </summary>
        public static string SearchEngines {
            get {
                return ResourceManager.GetString("SearchEngines", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Search Options.
        /// </summary>
        public static string SearchOptions {
            get {
                return ResourceManager.GetString("SearchOptions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Second.
        /// </summary>
        public static string SECOND_1 {
            get {
                return ResourceManager.GetString("SECOND_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Second ({0}).
        /// </summary>
        public static string SECOND_N_FORMAT {
            get {
                return ResourceManager.GetString("SECOND_N_FORMAT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Second person.
        /// </summary>
        public static string SECOND_PERSON {
            get {
                return ResourceManager.GetString("SECOND_PERSON", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Section/s ({0}).
        /// </summary>
        public static string SECTION_FORMAT {
            get {
                return ResourceManager.GetString("SECTION_FORMAT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a ((System.Drawing.Bitmap)(resources.GetObject("select_all32")));.
        /// </summary>
        public static System.Drawing.Bitmap select_all32 {
            get {
                object obj = ResourceManager.GetObject("select_all32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Select folder.
        /// </summary>
        public static string SELECT_FOLDER {
            get {
                return ResourceManager.GetString("SELECT_FOLDER", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida similar a  Select image.
        /// </summary>
        public static string SELECT_IMAGE {
            get {
                return ResourceManager.GetString("SELECT_IMAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a  Select option.
        /// </summary>
        public static string SELECT_OPTION {
            get {
                return ResourceManager.GetString("SELECT_OPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Select path.
        /// </summary>
        public static string SELECT_PATH {
            get {
                return ResourceManager.GetString("SELECT_PATH", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida similar a Select a pattern for indexing..
        /// </summary>
        public static string SELECT_PATTERN_GROUP_FOR_INDEX {
            get {
                return ResourceManager.GetString("SELECT_PATTERN_GROUP_FOR_INDEX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a  Select relationship.
        /// </summary>
        public static string SELECT_RELATIONSHIP {
            get {
                return ResourceManager.GetString("SELECT_RELATIONSHIP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a You have to select a SCM View first..
        /// </summary>
        public static string SELECT_SCM_VIEW_FIRST {
            get {
                return ResourceManager.GetString("SELECT_SCM_VIEW_FIRST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Select TermTag to Change NounType or VerbType.
        /// </summary>
        public static string SELECT_TERM_TAG_TO_CHANGE_NOUNTYPE_OR_VERBTYPE {
            get {
                return ResourceManager.GetString("SELECT_TERM_TAG_TO_CHANGE_NOUNTYPE_OR_VERBTYPE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Select TermTag to Delete.
        /// </summary>
        public static string SELECT_TERM_TAG_TO_DELETE {
            get {
                return ResourceManager.GetString("SELECT_TERM_TAG_TO_DELETE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Selected element.
        /// </summary>
        public static string SELECTED_ELEMENT {
            get {
                return ResourceManager.GetString("SELECTED_ELEMENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Selected option: &apos;{0}&apos;..
        /// </summary>
        public static string SELECTED_OPTION_FORMAT {
            get {
                return ResourceManager.GetString("SELECTED_OPTION_FORMAT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Selected pattern groups for section &apos;{0}&apos;: {1}.
        /// </summary>
        public static string SELECTED_PATTERN_GROUPS_FOR_SECTION_FORMAT {
            get {
                return ResourceManager.GetString("SELECTED_PATTERN_GROUPS_FOR_SECTION_FORMAT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Selected option: &apos;{0}&apos;.
        /// </summary>
        public static string SELECTED_SHORT_OPTION_FORMAT {
            get {
                return ResourceManager.GetString("SELECTED_SHORT_OPTION_FORMAT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Selected tag name: &apos;{0}&apos;..
        /// </summary>
        public static string SELECTED_TAG_NAME {
            get {
                return ResourceManager.GetString("SELECTED_TAG_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Selected TermTag name: &apos;{0}&apos;.
        /// </summary>
        public static string SELECTED_TERM_TAG_NAME {
            get {
                return ResourceManager.GetString("SELECTED_TERM_TAG_NAME", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida similar a Selector.
        /// </summary>
        public static string SELECTOR {
            get {
                return ResourceManager.GetString("SELECTOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Semantic already exists.
        /// </summary>
        public static string SEMANTIC_ALREADY_EXISTS {
            get {
                return ResourceManager.GetString("SEMANTIC_ALREADY_EXISTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Semantic already exists with a different type.
        /// </summary>
        public static string SEMANTIC_ALREADY_EXISTS_WITH_TYPE {
            get {
                return ResourceManager.GetString("SEMANTIC_ALREADY_EXISTS_WITH_TYPE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a ((System.Drawing.Bitmap)(resources.GetObject("SemanticAndTermTag")));.
        /// </summary>
        public static System.Drawing.Bitmap SemanticAndTermTag {
            get {
                object obj = ResourceManager.GetObject("SemanticAndTermTag", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a ((System.Drawing.Bitmap)(resources.GetObject("SemanticCluster")));.
        /// </summary>
        public static System.Drawing.Bitmap SemanticCluster {
            get {
                object obj = ResourceManager.GetObject("SemanticCluster", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Cluster (empty).
        /// </summary>
        public static string SemanticEmpty {
            get {
                return ResourceManager.GetString("SemanticEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Cluster ({0} terms).
        /// </summary>
        public static string SemanticFormat {
            get {
                return ResourceManager.GetString("SemanticFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Semantic Cluster.
        /// </summary>
        public static string Semantics {
            get {
                return ResourceManager.GetString("Semantics", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida similar a Semantic Threshold: ({0}).
        /// </summary>
        public static string SemanticThreshold_Message {
            get {
                return ResourceManager.GetString("SemanticThreshold_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a ((System.Drawing.Bitmap)(resources.GetObject("semaphore_green_16")));.
        /// </summary>
        public static System.Drawing.Bitmap semaphore_green_16 {
            get {
                object obj = ResourceManager.GetObject("semaphore_green_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a ((System.Drawing.Bitmap)(resources.GetObject("semaphore_inactive_16")));.
        /// </summary>
        public static System.Drawing.Bitmap semaphore_inactive_16 {
            get {
                object obj = ResourceManager.GetObject("semaphore_inactive_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a ((System.Drawing.Bitmap)(resources.GetObject("semaphore_initial_16")));.
        /// </summary>
        public static System.Drawing.Bitmap semaphore_initial_16 {
            get {
                object obj = ResourceManager.GetObject("semaphore_initial_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a ((System.Drawing.Bitmap)(resources.GetObject("semaphore_red_16")));.
        /// </summary>
        public static System.Drawing.Bitmap semaphore_red_16 {
            get {
                object obj = ResourceManager.GetObject("semaphore_red_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a ((System.Drawing.Bitmap)(resources.GetObject("semaphore_yellow_16")));.
        /// </summary>
        public static System.Drawing.Bitmap semaphore_yellow_16 {
            get {
                object obj = ResourceManager.GetObject("semaphore_yellow_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Send by email.
        /// </summary>
        public static string SEND_BY_EMAIL {
            get {
                return ResourceManager.GetString("SEND_BY_EMAIL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a There was a problem while sending the term to validate{1} Please review your SMTP configuration and your mail server is available.
        /// </summary>
        public static string SEND_TERM_TO_VALIDATE_FAILURE {
            get {
                return ResourceManager.GetString("SEND_TERM_TO_VALIDATE_FAILURE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a The term has been successfully sended to be validated by expert.
        /// </summary>
        public static string SEND_TERM_TO_VALIDATE_SUCCESS {
            get {
                return ResourceManager.GetString("SEND_TERM_TO_VALIDATE_SUCCESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Sentence.
        /// </summary>
        public static string Sentence {
            get {
                return ResourceManager.GetString("Sentence", resourceCulture);
            }
        }

        public static string SENTENCE_TERMS {
            get {
                return ResourceManager.GetString("SENTENCE_TERMS", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida similar a  Server Parameters Configuration.
        /// </summary>
        public static string ServerParametersConfiguration {
            get {
                return ResourceManager.GetString("ServerParametersConfiguration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Server Parameters Configuration.
        /// </summary>
        public static string ServerParametersConfiguration1 {
            get {
                return ResourceManager.GetString("ServerParametersConfiguration1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Subdomains must inserted before.
        /// </summary>
        public static string SHOULD_INSERT_SUBDOMAIN {
            get {
                return ResourceManager.GetString("SHOULD_INSERT_SUBDOMAIN", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a ((System.Drawing.Bitmap)(resources.GetObject("Show")));.
        /// </summary>
        public static System.Drawing.Bitmap Show {
            get {
                object obj = ResourceManager.GetObject("Show", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a An error has ocurred while connecting with Active Directory. The application will continue without user right management support..
        /// </summary>
        public static string SHOW_ADINTEGRATION_ERROR {
            get {
                return ResourceManager.GetString("SHOW_ADINTEGRATION_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Show KnowledgeManager architecture.
        /// </summary>
        public static string SHOW_COMPONENTS {
            get {
                return ResourceManager.GetString("SHOW_COMPONENTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Show only terms to domain.
        /// </summary>
        public static string SHOW_ONLY_TERMS_TO_DOMAIN {
            get {
                return ResourceManager.GetString("SHOW_ONLY_TERMS_TO_DOMAIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Show Menu on the Left.
        /// </summary>
        public static string ShowMenuOnTheLeft {
            get {
                return ResourceManager.GetString("ShowMenuOnTheLeft", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Show advanced setup.
        /// </summary>
        public static string ShowSlotAdvancedSetup {
            get {
                return ResourceManager.GetString("ShowSlotAdvancedSetup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Show TermTags with granularity (NounType or VerbType).
        /// </summary>
        public static string ShowTermTagInTermTagTree {
            get {
                return ResourceManager.GetString("ShowTermTagInTermTagTree", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Side.
        /// </summary>
        public static string SIDE {
            get {
                return ResourceManager.GetString("SIDE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Slot.
        /// </summary>
        public static string Slot {
            get {
                return ResourceManager.GetString("Slot", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a There are [{0}] restrictions/special sentences using ALL/NONE of slots which metaproperty values shall be modified..
        /// </summary>
        public static string SLOT_RESTRICTION_WITH_METAPROPERTY_LINKED_CHANGE_QUESTION_FORMAT {
            get {
                return ResourceManager.GetString("SLOT_RESTRICTION_WITH_METAPROPERTY_LINKED_CHANGE_QUESTION_FORMAT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a There are [{0}] restrictions/special sentences using ALL/NONE of slots which metaproperty values shall be removed..
        /// </summary>
        public static string SLOT_RESTRICTION_WITH_METAPROPERTY_LINKED_DELETE_QUESTION_FORMAT {
            get {
                return ResourceManager.GetString("SLOT_RESTRICTION_WITH_METAPROPERTY_LINKED_DELETE_QUESTION_FORMAT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a There are [{0}] restrictions/special sentences using ALL/NONE of slots which relationships shall be modified..
        /// </summary>
        public static string SLOT_RESTRICTION_WITH_RELATIONSHIPS_LINKED_CHANGE_QUESTION_FORMAT {
            get {
                return ResourceManager.GetString("SLOT_RESTRICTION_WITH_RELATIONSHIPS_LINKED_CHANGE_QUESTION_FORMAT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a There are [{0}] restrictions/special sentences using ALL/NONE of slots which relationships shall be changed/removed..
        /// </summary>
        public static string SLOT_RESTRICTION_WITH_RELATIONSHIPS_LINKED_DELETE_QUESTION_FORMAT {
            get {
                return ResourceManager.GetString("SLOT_RESTRICTION_WITH_RELATIONSHIPS_LINKED_DELETE_QUESTION_FORMAT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a The sentence you are trying to generate does not have a Subject/Predicate or it is not verb..
        /// </summary>
        public static string SlotFromPatternGeneratingOutputText {
            get {
                return ResourceManager.GetString("SlotFromPatternGeneratingOutputText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a The sentence you are trying to generate must have a Subject/Predicate and verb..
        /// </summary>
        public static string SlotFromPatternMatchingInputText {
            get {
                return ResourceManager.GetString("SlotFromPatternMatchingInputText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Substitutes can only be defined for Specific slots, this one is NOT SPECIFIC..
        /// </summary>
        public static string SlotNOTSpecificSubstitutes {
            get {
                return ResourceManager.GetString("SlotNOTSpecificSubstitutes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a (OR).
        /// </summary>
        public static string SlotRestriction_Or {
            get {
                return ResourceManager.GetString("SlotRestriction_Or", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Specific NoTerm slots can not be assigned as artifact result fields or in text composer results smart keywords.
        /// </summary>
        public static string SlotsLinked {
            get {
                return ResourceManager.GetString("SlotsLinked", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Knowledge warehouse configuration to optimize the global retrieval.
        /// </summary>
        public static string SlotsLinkedGroupBox {
            get {
                return ResourceManager.GetString("SlotsLinkedGroupBox", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Slots could not be found. Knowledge Lifecycle support may not be activated or its network services can be out. Contact your system administrator..
        /// </summary>
        public static string SlotsNotFound {
            get {
                return ResourceManager.GetString("SlotsNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a  SMTP Server and User data.
        /// </summary>
        public static string SMTPServer {
            get {
                return ResourceManager.GetString("SMTPServer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Solr index could not be created. Please, contact your system administrator..
        /// </summary>
        public static string SOLR_INDEX_CREATED_ERROR {
            get {
                return ResourceManager.GetString("SOLR_INDEX_CREATED_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Solr index has been created successfully..
        /// </summary>
        public static string SOLR_INDEX_CREATED_OK {
            get {
                return ResourceManager.GetString("SOLR_INDEX_CREATED_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Solr index could not be removed. Please, contact your system administrator..
        /// </summary>
        public static string SOLR_INDEX_REMOVED_ERROR {
            get {
                return ResourceManager.GetString("SOLR_INDEX_REMOVED_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Solr index has been removed successfully..
        /// </summary>
        public static string SOLR_INDEX_REMOVED_OK {
            get {
                return ResourceManager.GetString("SOLR_INDEX_REMOVED_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a ((System.Drawing.Bitmap)(resources.GetObject("Sort")));.
        /// </summary>
        public static System.Drawing.Bitmap Sort {
            get {
                object obj = ResourceManager.GetObject("Sort", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Busca una cadena traducida similar a Source.
        /// </summary>
        public static string source {
            get {
                return ResourceManager.GetString("source", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Source pattern can not be determined. Relationship attribute will not be added..
        /// </summary>
        public static string SourcePatternCouldNotBeFound {
            get {
                return ResourceManager.GetString("SourcePatternCouldNotBeFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Sourcevalue.
        /// </summary>
        public static string SOURCEVALUE {
            get {
                return ResourceManager.GetString("SOURCEVALUE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Space.
        /// </summary>
        public static string Space {
            get {
                return ResourceManager.GetString("Space", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Icon similar a (Icono).
        /// </summary>
        public static System.Drawing.Icon SpainLanguage {
            get {
                object obj = ResourceManager.GetObject("SpainLanguage", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        /// <summary>
        ///   Busca una cadena traducida similar a Result is not complete. If you want see all, please use the appropriate results section with wider height..
        /// </summary>
        public static string SPECIAL_SENTENCE_SUGGESTION_NOT_COMPLETE {
            get {
                return ResourceManager.GetString("SPECIAL_SENTENCE_SUGGESTION_NOT_COMPLETE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Default special sentences.
        /// </summary>
        public static string SpecialSentenceDefault {
            get {
                return ResourceManager.GetString("SpecialSentenceDefault", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Special Sentence Manager.
        /// </summary>
        public static string SpecialSentences {
            get {
                return ResourceManager.GetString("SpecialSentences", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida similar a Spell Checker is not activated (.../config/Configuration.xml).
        /// </summary>
        public static string SPELL_CHECKER_NOT_ACTIVATED {
            get {
                return ResourceManager.GetString("SPELL_CHECKER_NOT_ACTIVATED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Committing using procedure.
        /// </summary>
        public static string SPLASH_COMMITTING {
            get {
                return ResourceManager.GetString("SPLASH_COMMITTING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Commiting to final database - 5 minute max.
        /// </summary>
        public static string SPLASH_COMMITTING_1 {
            get {
                return ResourceManager.GetString("SPLASH_COMMITTING_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Changes are comitting - 10 minutes max.
        /// </summary>
        public static string SPLASH_COMMITTING_2 {
            get {
                return ResourceManager.GetString("SPLASH_COMMITTING_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Pattern changes will be committed to final database - 15 minutes max.
        /// </summary>
        public static string SPLASH_COMMITTING_3 {
            get {
                return ResourceManager.GetString("SPLASH_COMMITTING_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Committing to final database - Estimated {0}.
        /// </summary>
        public static string SPLASH_COMMITTING_FORMAT {
            get {
                return ResourceManager.GetString("SPLASH_COMMITTING_FORMAT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Updating Patterns.
        /// </summary>
        public static string SPLASH_UPDATING {
            get {
                return ResourceManager.GetString("SPLASH_UPDATING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Verifying submitted information - 1 minute.
        /// </summary>
        public static string SPLASH_UPDATING_1 {
            get {
                return ResourceManager.GetString("SPLASH_UPDATING_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Saving, indexing, federating data - 2 minutes.
        /// </summary>
        public static string SPLASH_UPDATING_2 {
            get {
                return ResourceManager.GetString("SPLASH_UPDATING_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Updating redundant information - 3 minutes.
        /// </summary>
        public static string SPLASH_UPDATING_3 {
            get {
                return ResourceManager.GetString("SPLASH_UPDATING_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Updating crawler information - 4 minutes.
        /// </summary>
        public static string SPLASH_UPDATING_4 {
            get {
                return ResourceManager.GetString("SPLASH_UPDATING_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Updating - Estimated {0}.
        /// </summary>
        public static string SPLASH_UPDATING_FORMAT {
            get {
                return ResourceManager.GetString("SPLASH_UPDATING_FORMAT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a ((System.Drawing.Bitmap)(resources.GetObject("SplashScreen")));.
        /// </summary>
        public static System.Drawing.Bitmap SplashScreen {
            get {
                object obj = ResourceManager.GetObject("SplashScreen", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a The crawler tool will be released to index and include the pattern information of ({0}) version.
        ///¿Do you want to continue?.
        /// </summary>
        public static string START_CRAWLER_PROCESS_QUESTION {
            get {
                return ResourceManager.GetString("START_CRAWLER_PROCESS_QUESTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Start Index.
        /// </summary>
        public static string START_INDEX {
            get {
                return ResourceManager.GetString("START_INDEX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Starting link operation.
        /// </summary>
        public static string StartAddNewLinkProcess {
            get {
                return ResourceManager.GetString("StartAddNewLinkProcess", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida similar a Closing active artifact.
        /// </summary>
        public static string StartRemoveLinkProcess {
            get {
                return ResourceManager.GetString("StartRemoveLinkProcess", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida similar a Saving active artifact.
        /// </summary>
        public static string StartSavingProcess {
            get {
                return ResourceManager.GetString("StartSavingProcess", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida similar a Updating VisualTree.
        /// </summary>
        public static string StartUpdatingVisualTreeProcess {
            get {
                return ResourceManager.GetString("StartUpdatingVisualTreeProcess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a ((System.Drawing.Bitmap)(resources.GetObject("Statistics3")));.
        /// </summary>
        public static System.Drawing.Bitmap Statistics3 {
            get {
                object obj = ResourceManager.GetObject("Statistics3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
