// Resources of the RAT launcher: the strings ExcelLauncher uses.
namespace Quarinor.Authoring.Library.Client.Excel.Properties {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Quarinor.Authoring.Library.Client.Excel.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The state of the block &#x27;{0}&#x27; could not be updated..
        /// </summary>
        internal static string CANNOT_UPDATE_BLOCK_STATE_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_UPDATE_BLOCK_STATE_FORMAT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The metrics set baseline has been changed successfully..
        /// </summary>
        internal static string CHANGEDMETRICSUCCESSFULL {
            get {
                return ResourceManager.GetString("CHANGEDMETRICSUCCESSFULL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The connection with the SES server could not be made (port {0} at {1}). Check the server with &#x27;Change SES Server&#x27;..
        /// </summary>
        internal static string CONNECTION_COULD_NOT_BE_MADE_FORMAT {
            get {
                return ResourceManager.GetString("CONNECTION_COULD_NOT_BE_MADE_FORMAT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An unexpected error happened. See the log, or the help ({0})..
        /// </summary>
        internal static string GENERICERROR {
            get {
                return ResourceManager.GetString("GENERICERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The help file &#x27;{0}&#x27; could not be shown..
        /// </summary>
        internal static string HELP_FILE_COULD_NOT_BE_SHOWN_FORMAT {
            get {
                return ResourceManager.GetString("HELP_FILE_COULD_NOT_BE_SHOWN_FORMAT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading references....
        /// </summary>
        internal static string LOADING_REFERENCES_DLLs {
            get {
                return ResourceManager.GetString("LOADING_REFERENCES_DLLs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This block has no metrics set. Do you want to choose one?.
        /// </summary>
        internal static string NONE_METRIC {
            get {
                return ResourceManager.GetString("NONE_METRIC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This edition of the plugin is for 32 bits, but {0} runs in 64 bits: install the 64 bits edition..
        /// </summary>
        internal static string PLUGIN_INVALID_EDITION_32BITS_FOUND_64BITS_NEEDED {
            get {
                return ResourceManager.GetString("PLUGIN_INVALID_EDITION_32BITS_FOUND_64BITS_NEEDED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This edition of the plugin is for 64 bits, but {0} runs in 32 bits: install the 32 bits edition..
        /// </summary>
        internal static string PLUGIN_INVALID_EDITION_64BITS_FOUND_32BITS_NEEDED {
            get {
                return ResourceManager.GetString("PLUGIN_INVALID_EDITION_64BITS_FOUND_32BITS_NEEDED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The semantic engine could not be reset..
        /// </summary>
        internal static string RESET_SEMANTIC_ENGINE_ERROR {
            get {
                return ResourceManager.GetString("RESET_SEMANTIC_ENGINE_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The semantic engine has been reset..
        /// </summary>
        internal static string RESET_SEMANTIC_ENGINE_OK {
            get {
                return ResourceManager.GetString("RESET_SEMANTIC_ENGINE_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The SES server parameters could not be changed..
        /// </summary>
        internal static string RQS_SERVER_PARAMS_CHANGED_ERROR {
            get {
                return ResourceManager.GetString("RQS_SERVER_PARAMS_CHANGED_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The SES server parameters have been changed..
        /// </summary>
        internal static string RQS_SERVER_PARAMS_CHANGED_OK {
            get {
                return ResourceManager.GetString("RQS_SERVER_PARAMS_CHANGED_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Checking the SES server....
        /// </summary>
        internal static string SPLASH_CHECKING_RQS_SERVER {
            get {
                return ResourceManager.GetString("SPLASH_CHECKING_RQS_SERVER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Getting the quality database parameters....
        /// </summary>
        internal static string SPLASH_GETTING_QUALITY_DB_PARAMETERS {
            get {
                return ResourceManager.GetString("SPLASH_GETTING_QUALITY_DB_PARAMETERS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading database and project....
        /// </summary>
        internal static string SPLASH_LOADING_DATABASE_PROJECT {
            get {
                return ResourceManager.GetString("SPLASH_LOADING_DATABASE_PROJECT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading the semantic engine....
        /// </summary>
        internal static string SPLASH_LOADING_ENGINE {
            get {
                return ResourceManager.GetString("SPLASH_LOADING_ENGINE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading the metrics set baseline....
        /// </summary>
        internal static string SPLASH_LOADING_METRICBASELINE {
            get {
                return ResourceManager.GetString("SPLASH_LOADING_METRICBASELINE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reading the licence information....
        /// </summary>
        internal static string SPLASH_READING_FLEX_INFO {
            get {
                return ResourceManager.GetString("SPLASH_READING_FLEX_INFO", resourceCulture);
            }
        }
    }
}
