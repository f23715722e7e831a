/*
 * Fixed English texts for report generation, forming part of the partial Resources class.
 */
namespace Cake.ThesaurusLibrary.My.Resources
{
    /// <summary>
    /// The thesaurus library's texts.
    /// </summary>
    public static partial class Resources
    {
        public static string OPEN_REPORT
        {
            get { return "The report has been generated. Do you want to open it?"; }
        }

        public static string SELECT_REPORT_DOMAIN
        {
            get { return "Select Report Domain"; }
        }
    }
}
