// The grids' texts that 029 reads as Properties.DatagridResources: the same resource file
// as 017's Cake.DomainReuser.Properties.DatagridResources, embedded here under 029's name.
namespace KnowledgeManager.PL.Properties
{
    internal class DatagridResources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("KnowledgeManager.PL.Properties.DatagridResources", typeof(DatagridResources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static string AffixesNumberLabel => ResourceManager.GetString("AffixesNumberLabel", Culture);

        internal static string ContextMenuAddNewProperty => ResourceManager.GetString("ContextMenuAddNewProperty", Culture);

        internal static string ContextMenuAddNewProperty17 => ResourceManager.GetString("ContextMenuAddNewProperty17", Culture);

        internal static string ContextMenuChangeTermTagOfTermToAdjective => ResourceManager.GetString("ContextMenuChangeTermTagOfTermToAdjective", Culture);

        internal static string ContextMenuChangeTermTagOfTermToAdverb => ResourceManager.GetString("ContextMenuChangeTermTagOfTermToAdverb", Culture);

        internal static string ContextMenuChangeTermTagOfTermToNoun => ResourceManager.GetString("ContextMenuChangeTermTagOfTermToNoun", Culture);

        internal static string ContextMenuChangeTermTagOfTermToVerb => ResourceManager.GetString("ContextMenuChangeTermTagOfTermToVerb", Culture);

        internal static string Integrity_Merge => ResourceManager.GetString("Integrity_Merge", Culture);

        internal static string Integrity_Merge0With1AndDelete0_Format => ResourceManager.GetString("Integrity_Merge0With1AndDelete0_Format", Culture);

        internal static string Integrity_Merge0With1WithoutDeleting0_Format => ResourceManager.GetString("Integrity_Merge0With1WithoutDeleting0_Format", Culture);

        internal static string Integrity_Merge1With0AndDelete1_Format => ResourceManager.GetString("Integrity_Merge1With0AndDelete1_Format", Culture);

        internal static string Integrity_Merge1With0WithoutDeleting1_Format => ResourceManager.GetString("Integrity_Merge1With0WithoutDeleting1_Format", Culture);

        internal static string PATTERNS_FORMAT => ResourceManager.GetString("PATTERNS_FORMAT", Culture);

        internal static string RulesNumberLabel => ResourceManager.GetString("RulesNumberLabel", Culture);

        internal static string SubstitutesNumberLabel => ResourceManager.GetString("SubstitutesNumberLabel", Culture);

        internal static string TermsNumberLabel => ResourceManager.GetString("TermsNumberLabel", Culture);
    }
}
