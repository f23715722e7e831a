// Resources of Quarinor.PL: the strings the RAT launcher reads.
namespace Quarinor.PL.My.Resources {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Quarinor.PL.My.Resources.Resources", typeof(Resources).Assembly);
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
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The licence source could not be got from the SES server..
        /// </summary>
        public static string LICENSE_TEST_CANNOT_GET_LICENSE_SOURCE_ERROR {
            get {
                return ResourceManager.GetString("LICENSE_TEST_CANNOT_GET_LICENSE_SOURCE_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The licence source could not be set..
        /// </summary>
        public static string LICENSE_TEST_CANNOT_SET_LICENSE_SOURCE_ERROR {
            get {
                return ResourceManager.GetString("LICENSE_TEST_CANNOT_SET_LICENSE_SOURCE_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The licence test failed..
        /// </summary>
        public static string LICENSE_TEST_FAIL {
            get {
                return ResourceManager.GetString("LICENSE_TEST_FAIL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The licence is valid..
        /// </summary>
        public static string LICENSE_TEST_OK {
            get {
                return ResourceManager.GetString("LICENSE_TEST_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The SES server could not be reached: no licence can be tested..
        /// </summary>
        public static string LICENSE_TEST_RQSSERVER_CONNECT_DOORS_ERROR {
            get {
                return ResourceManager.GetString("LICENSE_TEST_RQSSERVER_CONNECT_DOORS_ERROR", resourceCulture);
            }
        }
    }
}
