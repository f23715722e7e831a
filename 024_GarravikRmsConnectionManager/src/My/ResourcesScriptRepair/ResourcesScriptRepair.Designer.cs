namespace Garravik.RmsConnectionManager.My.ResourcesScriptRepair {
    
    /// <summary>
    ///   The DOORS attribute-repair script's texts as the repair log reads them (the same resources as My.Resources.ResourcesScriptRepair).
    /// </summary>
    public class ResourcesScriptRepair {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal ResourcesScriptRepair() {
        }
        
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Garravik.RmsConnectionManager.ResourcesScriptRepair", typeof(ResourcesScriptRepair).Assembly);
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
        ///   Looks up a localized string similar to The export failed..
        /// </summary>
        public static string ERROR_EXPORT_FAILED {
            get {
                return ResourceManager.GetString("ERROR_EXPORT_FAILED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The file cannot be opened..
        /// </summary>
        public static string ERROR_OPEN_FILE {
            get {
                return ResourceManager.GetString("ERROR_OPEN_FILE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to No file was chosen..
        /// </summary>
        public static string ERROR_PATH_IS_NULL {
            get {
                return ResourceManager.GetString("ERROR_PATH_IS_NULL", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The log was exported. Open it?.
        /// </summary>
        public static string EXCEL_EXPORT_SUCCESS {
            get {
                return ResourceManager.GetString("EXCEL_EXPORT_SUCCESS", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to RepairLog.csv.
        /// </summary>
        public static string FILENAME_EXPORT_CSV {
            get {
                return ResourceManager.GetString("FILENAME_EXPORT_CSV", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The repair script failed..
        /// </summary>
        public static string GENERIC_ERROR {
            get {
                return ResourceManager.GetString("GENERIC_ERROR", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The module is already open..
        /// </summary>
        public static string INFOERROR_ALREADYOPEN {
            get {
                return ResourceManager.GetString("INFOERROR_ALREADYOPEN", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to An attribute could not be repaired..
        /// </summary>
        public static string INFOERROR_ATTRIBUTE_ERROR {
            get {
                return ResourceManager.GetString("INFOERROR_ATTRIBUTE_ERROR", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Information.
        /// </summary>
        public static string INFOERROR_COLUMN {
            get {
                return ResourceManager.GetString("INFOERROR_COLUMN", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Error.
        /// </summary>
        public static string INFOERROR_GENERIC {
            get {
                return ResourceManager.GetString("INFOERROR_GENERIC", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to No permission to modify the module..
        /// </summary>
        public static string INFOERROR_PERMISSION_MODULE {
            get {
                return ResourceManager.GetString("INFOERROR_PERMISSION_MODULE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Module.
        /// </summary>
        public static string MODULEPATH_COLUMN {
            get {
                return ResourceManager.GetString("MODULEPATH_COLUMN", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Repair the attributes of all modules?.
        /// </summary>
        public static string QUESTION_REPAIR_ALL {
            get {
                return ResourceManager.GetString("QUESTION_REPAIR_ALL", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Status.
        /// </summary>
        public static string STATUS_LOGCOLUMN {
            get {
                return ResourceManager.GetString("STATUS_LOGCOLUMN", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Modified.
        /// </summary>
        public static string STATUS_MODIFIED {
            get {
                return ResourceManager.GetString("STATUS_MODIFIED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Modified (incomplete).
        /// </summary>
        public static string STATUS_MODIFIED_INCOMPLETE {
            get {
                return ResourceManager.GetString("STATUS_MODIFIED_INCOMPLETE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to No changes.
        /// </summary>
        public static string STATUS_NOCHANGES {
            get {
                return ResourceManager.GetString("STATUS_NOCHANGES", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The repair script ran. Show the log?.
        /// </summary>
        public static string SUCCESSFUL_EXECUTION {
            get {
                return ResourceManager.GetString("SUCCESSFUL_EXECUTION", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Unknown location.
        /// </summary>
        public static string UNKNOWN_LOCATION {
            get {
                return ResourceManager.GetString("UNKNOWN_LOCATION", resourceCulture);
            }
        }
    }
}
