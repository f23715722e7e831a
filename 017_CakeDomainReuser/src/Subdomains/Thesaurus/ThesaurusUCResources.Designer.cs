namespace Cake.DomainReuser.Subdomains.Thesaurus {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.: the thesaurus editor's texts.
    /// </summary>
    public class ThesaurusUCResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal ThesaurusUCResources() {
        }
        
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Cake.DomainReuser.Subdomains.Thesaurus.ThesaurusUCResources", typeof(ThesaurusUCResources).Assembly);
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
        ///   Looks up a localized string similar to Advanced.
        /// </summary>
        public static string AdvancedString {
            get {
                return ResourceManager.GetString("AdvancedString", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Attributes.
        /// </summary>
        public static string AttributesString {
            get {
                return ResourceManager.GetString("AttributesString", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Export finished successfully..
        /// </summary>
        public static string ExportFinishedSuccessFully {
            get {
                return ResourceManager.GetString("ExportFinishedSuccessFully", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Export to VEL.
        /// </summary>
        public static string ExportToVEL {
            get {
                return ResourceManager.GetString("ExportToVEL", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Images.
        /// </summary>
        public static string ImagesString {
            get {
                return ResourceManager.GetString("ImagesString", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Metadata instances.
        /// </summary>
        public static string MetadataInstancesString {
            get {
                return ResourceManager.GetString("MetadataInstancesString", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Models.
        /// </summary>
        public static string ModelsString {
            get {
                return ResourceManager.GetString("ModelsString", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Properties.
        /// </summary>
        public static string PropertiesString {
            get {
                return ResourceManager.GetString("PropertiesString", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Relationships.
        /// </summary>
        public static string RelationshipsString {
            get {
                return ResourceManager.GetString("RelationshipsString", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Synonyms.
        /// </summary>
        public static string SynonymsString {
            get {
                return ResourceManager.GetString("SynonymsString", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Term content.
        /// </summary>
        public static string TermContentString {
            get {
                return ResourceManager.GetString("TermContentString", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Term.
        /// </summary>
        public static string TermString2 {
            get {
                return ResourceManager.GetString("TermString2", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Translations.
        /// </summary>
        public static string TranslationsString {
            get {
                return ResourceManager.GetString("TranslationsString", resourceCulture);
            }
        }
    }
}
