namespace KnowledgeManager.PL.Thesaurus.RelationshipEdition {
    /// <summary>
    ///   Clase de recurso fuertemente tipado, para buscar cadenas traducidas, etc.
    /// </summary>
    // StronglyTypedResourceBuilder generó automáticamente esta clase
    // a través de una herramienta como ResGen o Visual Studio.
    // Para añadir o quitar un miembro, edite el archivo .ResX y, a continuación, vuelva a ejecutar ResGen
    // con la opción /str o recompile su proyecto de VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class RelationshipWindowResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal RelationshipWindowResources() {
        }
        
        /// <summary>
        ///   Devuelve la instancia de ResourceManager almacenada en caché utilizada por esta clase.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("KnowledgeManager.PL.Thesaurus.RelationshipEdition.RelationshipWindowResources", typeof(RelationshipWindowResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Reemplaza la propiedad CurrentUICulture del subproceso actual para todas las
        ///   búsquedas de recursos mediante esta clase de recurso fuertemente tipado.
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
        ///   Busca una cadena traducida similar a Add.
        /// </summary>
        public static string AddButton_Content {
            get {
                return ResourceManager.GetString("AddButton_Content", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida similar a Show Advanced View.
        /// </summary>
        public static string AdvancedView {
            get {
                return ResourceManager.GetString("AdvancedView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a You can define the minimum and maximum relationship cardinality..
        /// </summary>
        public static string CadinalityInfoTextBlock_Text {
            get {
                return ResourceManager.GetString("CadinalityInfoTextBlock_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a The term can not be the child of the parent term..
        /// </summary>
        public static string CANNOT_ADD_CHILD {
            get {
                return ResourceManager.GetString("CANNOT_ADD_CHILD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Cardinality.
        /// </summary>
        public static string CardinalityGroupBox_Header {
            get {
                return ResourceManager.GetString("CardinalityGroupBox_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Relationship Definition.
        /// </summary>
        public static string GroupBox_Header {
            get {
                return ResourceManager.GetString("GroupBox_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Is a:.
        /// </summary>
        public static string IsATextBlock_Text {
            get {
                return ResourceManager.GetString("IsATextBlock_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a This field is required..
        /// </summary>
        public static string MandatoryFieldErrorMsg {
            get {
                return ResourceManager.GetString("MandatoryFieldErrorMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Maximum:.
        /// </summary>
        public static string MaximumTextBlock_Text {
            get {
                return ResourceManager.GetString("MaximumTextBlock_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Minimum:.
        /// </summary>
        public static string MinimumTextBlock_Text {
            get {
                return ResourceManager.GetString("MinimumTextBlock_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena localizada similar a El valor introducido debe ser numérico..
        /// </summary>
        public static string NumericValueErrorMsg {
            get {
                return ResourceManager.GetString("NumericValueErrorMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a to.
        /// </summary>
        public static string OfTextBlock_Text {
            get {
                return ResourceManager.GetString("OfTextBlock_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Propagate clusters.
        /// </summary>
        public static string PropagateClustersCheckBox_Content {
            get {
                return ResourceManager.GetString("PropagateClustersCheckBox_Content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Tag:.
        /// </summary>
        public static string Side1TermTagTextBlock_Text {
            get {
                return ResourceManager.GetString("Side1TermTagTextBlock_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Term 1:.
        /// </summary>
        public static string Side1TermTextBlock_Text {
            get {
                return ResourceManager.GetString("Side1TermTextBlock_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Tag(s):.
        /// </summary>
        public static string Side2TermTagTextBlock_Text {
            get {
                return ResourceManager.GetString("Side2TermTagTextBlock_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Term 2:.
        /// </summary>
        public static string Side2TermTextBlock_Text {
            get {
                return ResourceManager.GetString("Side2TermTextBlock_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Swap terms.
        /// </summary>
        public static string SwapSideButton_Content {
            get {
                return ResourceManager.GetString("SwapSideButton_Content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Relationship Editor.
        /// </summary>
        public static string Window_Title {
            get {
                return ResourceManager.GetString("Window_Title", resourceCulture);
            }
        }
    }
}
