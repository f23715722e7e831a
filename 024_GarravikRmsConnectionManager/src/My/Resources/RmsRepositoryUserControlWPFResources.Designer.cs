namespace Garravik.RmsConnectionManager.My.Resources {
    
    /// <summary>
    ///   The saved-connections grid's texts (file filters, connection types, quality project messages).
    /// </summary>
    public class RmsRepositoryUserControlWPFResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal RmsRepositoryUserControlWPFResources() {
        }
        
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Garravik.RmsConnectionManager.RmsRepositoryUserControlWPFResources", typeof(RmsRepositoryUserControlWPFResources).Assembly);
                }
                return resourceMan;
            }
        }
        
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Cannot connect to the quality database: {0}.
        /// </summary>
        public static string CANNOT_CREATE_DB_MANAGER_FORMAT {
            get {
                return ResourceManager.GetString("CANNOT_CREATE_DB_MANAGER_FORMAT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to No module of the selected project can be exported..
        /// </summary>
        public static string CANNOT_EXPORT_ANY_MODULE {
            get {
                return ResourceManager.GetString("CANNOT_EXPORT_ANY_MODULE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to New Quality Project….
        /// </summary>
        public static string NewQualityProjectMenuItem_Header {
            get {
                return ResourceManager.GetString("NewQualityProjectMenuItem_Header", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Quality project.
        /// </summary>
        public static string ProjectConnectionType {
            get {
                return ResourceManager.GetString("ProjectConnectionType", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The selected project cannot export any module to configure..
        /// </summary>
        public static string SELECTED_PROJECT_CANNOT_EXPORT_ANY_MODULE_TO_CONFIGURE {
            get {
                return ResourceManager.GetString("SELECTED_PROJECT_CANNOT_EXPORT_ANY_MODULE_TO_CONFIGURE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The selected project does not have modules to configure..
        /// </summary>
        public static string SELECTED_PROJECT_DOES_NOT_HAVE_MODULES_TO_CONFIGURE {
            get {
                return ResourceManager.GetString("SELECTED_PROJECT_DOES_NOT_HAVE_MODULES_TO_CONFIGURE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Connection.
        /// </summary>
        public static string SimpleConnectionType {
            get {
                return ResourceManager.GetString("SimpleConnectionType", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Unable to create the quality project..
        /// </summary>
        public static string UnableToCreateQualityProjectMsg {
            get {
                return ResourceManager.GetString("UnableToCreateQualityProjectMsg", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Unable to create the quality project&#x27;s structure..
        /// </summary>
        public static string UnableToCreateQualityProjectStructureMsg {
            get {
                return ResourceManager.GetString("UnableToCreateQualityProjectStructureMsg", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to XML files (*.xml)|*.xml.
        /// </summary>
        public static string exportRequirementRepositorySaveFileDialog {
            get {
                return ResourceManager.GetString("exportRequirementRepositorySaveFileDialog", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to XML files (*.xml)|*.xml.
        /// </summary>
        public static string importRequirementRepositoryOpenFileDialog {
            get {
                return ResourceManager.GetString("importRequirementRepositoryOpenFileDialog", resourceCulture);
            }
        }
    }
}
