// The configuration selector's texts, in the resource generator's form.
namespace Cake.DomainReuser.Configuration.Configuration.Indexer.SelectIndexingConfigurations {
    using System;
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class IndexingConfigurationSelectorResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal IndexingConfigurationSelectorResources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Cake.DomainReuser.Configuration.Configuration.Indexer.SelectIndexingConfigurations.IndexingConfigurationSelectorResources", typeof(IndexingConfigurationSelectorResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Indexing configurations.
        /// </summary>
        internal static string TITLEINDEXINGCONFIG {
            get {
                return ResourceManager.GetString("TITLEINDEXINGCONFIG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Retrieval configurations.
        /// </summary>
        internal static string TITLERETRIEVALCONFIG {
            get {
                return ResourceManager.GetString("TITLERETRIEVALCONFIG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No configuration is selected.
        /// </summary>
        internal static string NotItemSelected {
            get {
                return ResourceManager.GetString("NotItemSelected", resourceCulture);
            }
        }
    }
}
