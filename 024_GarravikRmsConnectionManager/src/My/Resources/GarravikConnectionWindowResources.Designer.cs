namespace Garravik.RmsConnectionManager.My.Resources {
    
    /// <summary>
    ///   The connection window's texts (credentials prompts, new evolution views).
    /// </summary>
    public class GarravikConnectionWindowResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal GarravikConnectionWindowResources() {
        }
        
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Garravik.RmsConnectionManager.GarravikConnectionWindowResources", typeof(GarravikConnectionWindowResources).Assembly);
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
        ///   Looks up a localized string similar to Configure server.
        /// </summary>
        public static string ConfigureServerButtonText {
            get {
                return ResourceManager.GetString("ConfigureServerButtonText", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Enter your credentials for the connection &#x27;{0}&#x27; (project &#x27;{1}&#x27; on &#x27;{2}&#x27;)..
        /// </summary>
        public static string CredentialMessageFormat {
            get {
                return ResourceManager.GetString("CredentialMessageFormat", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Credentials.
        /// </summary>
        public static string CredentialWindowEmptyTitle {
            get {
                return ResourceManager.GetString("CredentialWindowEmptyTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Credentials of {0}.
        /// </summary>
        public static string CredentialWindowTitle {
            get {
                return ResourceManager.GetString("CredentialWindowTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Credentials.
        /// </summary>
        public static string CredentialsGroupBoxHeader {
            get {
                return ResourceManager.GetString("CredentialsGroupBoxHeader", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to None.
        /// </summary>
        public static string NoRMSCredentials {
            get {
                return ResourceManager.GetString("NoRMSCredentials", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Create new validation view.
        /// </summary>
        public static string VALIDATION_VIEW_TITLE_CREATE_NEW {
            get {
                return ResourceManager.GetString("VALIDATION_VIEW_TITLE_CREATE_NEW", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Create new verification view.
        /// </summary>
        public static string VERIFICATION_VIEW_TITLE_CREATE_NEW {
            get {
                return ResourceManager.GetString("VERIFICATION_VIEW_TITLE_CREATE_NEW", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Description.
        /// </summary>
        public static string VIEW_DESCRIPTION_TITLE {
            get {
                return ResourceManager.GetString("VIEW_DESCRIPTION_TITLE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Name.
        /// </summary>
        public static string VIEW_NANE_TITLE {
            get {
                return ResourceManager.GetString("VIEW_NANE_TITLE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Create new quality view.
        /// </summary>
        public static string VIEW_TITLE_CREATE_NEW {
            get {
                return ResourceManager.GetString("VIEW_TITLE_CREATE_NEW", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to View.
        /// </summary>
        public static string VIEW_TITLE_GROUP_BOX {
            get {
                return ResourceManager.GetString("VIEW_TITLE_GROUP_BOX", resourceCulture);
            }
        }
    }
}
