namespace Garravik.RmsConnectionManager.My.Resources {
    
    /// <summary>
    ///   The file connection window's texts.
    /// </summary>
    public class FileConnecionWindowResource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal FileConnecionWindowResource() {
        }
        
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Garravik.RmsConnectionManager.FileConnecionWindowResource", typeof(FileConnecionWindowResource).Assembly);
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
        ///   Looks up a localized string similar to The Excel file has no mapping yet: run the Excel wizard before connecting..
        /// </summary>
        public static string ExcelFileDoesNotHaveMappingWarning {
            get {
                return ResourceManager.GetString("ExcelFileDoesNotHaveMappingWarning", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The quality database could not be selected..
        /// </summary>
        public static string NEEDSCHEMAANDPROJECT {
            get {
                return ResourceManager.GetString("NEEDSCHEMAANDPROJECT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The ReqIF file has no mapping yet: configure it before connecting..
        /// </summary>
        public static string ReqIFFileDoesNotHaveMappingWarning {
            get {
                return ResourceManager.GetString("ReqIFFileDoesNotHaveMappingWarning", resourceCulture);
            }
        }
    }
}
