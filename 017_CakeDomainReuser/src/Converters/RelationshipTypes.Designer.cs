namespace Cake.DomainReuser.Converters
{


    // Clase de recurso fuertemente tipado, para buscar cadenas traducidas, etc.
    // StronglyTypedResourceBuilder generó automáticamente esta clase
    // a través de una herramienta como ResGen o Visual Studio.
    // Para agregar o quitar un miembro, edite el archivo .ResX y, a continuación, vuelva a ejecutar ResGen
    // con la opción /str o recompile su proyecto de VS.
    /// <summary>
    ///   Clase de recurso fuertemente tipado, para buscar cadenas traducidas, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class RelationshipTypes
    {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal RelationshipTypes()
        {
        }

        /// <summary>
        ///   Devuelve la instancia de ResourceManager almacenada en caché utilizada por esta clase.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Cake.DomainReuser.Converters.RelationshipTypes", typeof(RelationshipTypes).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Reemplaza la propiedad CurrentUICulture del subproceso actual de todas las
        ///   búsquedas de recursos mediante esta clase de recurso fuertemente tipado.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Busca una cadena traducida similar a (Asymmetric Native).
        /// </summary>
        public static string Asymmetric_RelationshipType_Native
        {
            get
            {
                return ResourceManager.GetString("Asymmetric_RelationshipType_Native", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida similar a (Asymmetric).
        /// </summary>
        public static string Asymmetric_RelationshipType_NoNative
        {
            get
            {
                return ResourceManager.GetString("Asymmetric_RelationshipType_NoNative", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida similar a (Symmetric Native).
        /// </summary>
        public static string Symmetric_RelationshipType_Native
        {
            get
            {
                return ResourceManager.GetString("Symmetric_RelationshipType_Native", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida similar a (Symmetric).
        /// </summary>
        public static string Symmetric_RelationshipType_NoNative
        {
            get
            {
                return ResourceManager.GetString("Symmetric_RelationshipType_NoNative", resourceCulture);
            }
        }
    }
}
