namespace Cake.RepositoryConnectionManager.My.Resources
{
    
    //Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    //à l'aide d'un outil, tel que ResGen ou Visual Studio.
    //Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis relancez ResGen
    //avec l'option /str ou régénérez votre projet VS.
    /// <summary>
    ///  Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class UseSpecificOntologyUserControlResources
    {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal UseSpecificOntologyUserControlResources()
        {
        }
        
        /// <summary>
        ///  Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Cake.RepositoryConnectionManager.UseSpecificOntologyUserControlResources", typeof(UseSpecificOntologyUserControlResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///  Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///  les recherches de ressources à l'aide de cette classe de ressource fortement typée.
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
        ///  Recherche une chaîne localisée semblable à Please provide the connection Id of the QualityWorkspaceDb.. Traduction :
        /// Veuillez fournir l&apos;Id de connexion de la base Quality.
        /// </summary>
        public static string QUALITYDB_CHECKOSLCKMCONNECTION
        {
            get
            {
                return ResourceManager.GetString("QUALITYDB_CHECKOSLCKMCONNECTION", resourceCulture);
            }
        }
    }
}
