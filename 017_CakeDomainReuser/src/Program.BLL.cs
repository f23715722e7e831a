namespace Cake.DomainReuser
{
    public partial class Program
    {
        /// <summary>
        /// The program's texts of its business layer, as the thesaurus editor shows them.
        /// </summary>
        public static class BLL
        {
            public static class SystemTexts
            {
                public static string DialogMessageNoResults
                {
                    get { return Properties.Resources.NO_RESULTS_FOR_THIS_WORD; }
                }
            }
        }
    }
}
