// Resources of the RAT Excel add-in: its strings, and images (blank placeholders).
namespace Quarinor.Authoring.Library.Client.Excel.Plugin.Properties {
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Quarinor.Authoring.Library.Client.Excel.Plugin.Properties.Resources", typeof(Resources).Assembly);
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
        ///   Looks up a localized string similar to The columns of this sheet are not set up for authoring. Use &#x27;Setup&#x27; first..
        /// </summary>
        internal static string CONFIGNEEDED_WARNING {
            get {
                return ResourceManager.GetString("CONFIGNEEDED_WARNING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ConfigurationAllSizes {
            get {
                object obj = ResourceManager.GetObject("ConfigurationAllSizes", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The columns have been set up successfully..
        /// </summary>
        internal static string CONFIGURATIONSUCCESUFULL {
            get {
                return ResourceManager.GetString("CONFIGURATIONSUCCESUFULL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Authoring....
        /// </summary>
        internal static string CONTEXT_MENU_AUTHORING {
            get {
                return ResourceManager.GetString("CONTEXT_MENU_AUTHORING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Authoring on this cell....
        /// </summary>
        internal static string CONTEXT_MENU_AUTHORING_CELL {
            get {
                return ResourceManager.GetString("CONTEXT_MENU_AUTHORING_CELL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A column setup (.eqa) exists for this workbook. Do you want to use it?.
        /// </summary>
        internal static string EQA_EXIST {
            get {
                return ResourceManager.GetString("EQA_EXIST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The column setup (.eqa) of this workbook could not be loaded..
        /// </summary>
        internal static string EQA_LOADING_ERROR {
            get {
                return ResourceManager.GetString("EQA_LOADING_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap help {
            get {
                object obj = ResourceManager.GetObject("help", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Icon_256 {
            get {
                object obj = ResourceManager.GetObject("Icon_256", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap logfile {
            get {
                object obj = ResourceManager.GetObject("logfile", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Choose a column for each item..
        /// </summary>
        internal static string QUALITYCOLUMNS_ALL_NEEDED {
            get {
                return ResourceManager.GetString("QUALITYCOLUMNS_ALL_NEEDED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap rat {
            get {
                object obj = ResourceManager.GetObject("rat", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The workbook to be authored must be saved at least one time!.
        /// </summary>
        internal static string RAT_DOCUMENTMUSTBESAVEDWARNING {
            get {
                return ResourceManager.GetString("RAT_DOCUMENTMUSTBESAVEDWARNING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ReuseIcon {
            get {
                object obj = ResourceManager.GetObject("ReuseIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
