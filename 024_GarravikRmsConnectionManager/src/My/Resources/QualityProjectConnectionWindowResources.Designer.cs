namespace Garravik.RmsConnectionManager {
    
    /// <summary>
    ///   The quality-project editor's texts.
    /// </summary>
    public class QualityProjectConnectionWindowResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal QualityProjectConnectionWindowResources() {
        }
        
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Garravik.RmsConnectionManager.QualityProjectConnectionWindowResources", typeof(QualityProjectConnectionWindowResources).Assembly);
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
        ///   Looks up a localized string similar to Discard the changes?.
        /// </summary>
        public static string AskDiscartChanges {
            get {
                return ResourceManager.GetString("AskDiscartChanges", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to New quality project {0}.
        /// </summary>
        public static string NewQualityProjectName {
            get {
                return ResourceManager.GetString("NewQualityProjectName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to A project name is required..
        /// </summary>
        public static string ProjectRequiredMsg {
            get {
                return ResourceManager.GetString("ProjectRequiredMsg", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Quality project.
        /// </summary>
        public static string QualityProjectGroupBox_Header {
            get {
                return ResourceManager.GetString("QualityProjectGroupBox_Header", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Quality project name.
        /// </summary>
        public static string Quality_Project_Name {
            get {
                return ResourceManager.GetString("Quality_Project_Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The connection &#x27;{0}&#x27; failed..
        /// </summary>
        public static string TestConnectionsError {
            get {
                return ResourceManager.GetString("TestConnectionsError", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The connection &#x27;{0}&#x27; works..
        /// </summary>
        public static string TestConnectionsSuccess {
            get {
                return ResourceManager.GetString("TestConnectionsSuccess", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Unable to activate or deactivate the connections..
        /// </summary>
        public static string UnableToActivateDeactivateConnections {
            get {
                return ResourceManager.GetString("UnableToActivateDeactivateConnections", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Verification and validation project name.
        /// </summary>
        public static string VV_Project_Name {
            get {
                return ResourceManager.GetString("VV_Project_Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Quality project.
        /// </summary>
        public static string Window_Title {
            get {
                return ResourceManager.GetString("Window_Title", resourceCulture);
            }
        }
    }
}
