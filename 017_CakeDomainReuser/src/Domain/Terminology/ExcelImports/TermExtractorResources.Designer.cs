namespace Cake.DomainReuser.Domain.Terminology.ExcelImports
{
    /// <summary>
    /// The Excel term import's texts (TermExtractorResources.resx).
    /// </summary>
    internal class TermExtractorResources
    {
        private static System.Resources.ResourceManager resourceMan;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new System.Resources.ResourceManager("Cake.DomainReuser.Domain.Terminology.ExcelImports.TermExtractorResources", typeof(TermExtractorResources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Globalization.CultureInfo Culture { get; set; }

        internal static string COLUMNERRORTITLE { get { return ResourceManager.GetString("COLUMNERRORTITLE", Culture); } }

        internal static string COLUMNTERMTITLE { get { return ResourceManager.GetString("COLUMNTERMTITLE", Culture); } }

        internal static string EXCELFILTERFILES { get { return ResourceManager.GetString("EXCELFILTERFILES", Culture); } }

        internal static string LISTENTITYPLURAL { get { return ResourceManager.GetString("LISTENTITYPLURAL", Culture); } }

        internal static string LISTENTITYSINGULAR { get { return ResourceManager.GetString("LISTENTITYSINGULAR", Culture); } }
    }
}
