/*
 * Fixed English texts for the thesaurus editor's messages, forming part of the partial Resources
 * class.
 */
namespace Cake.ThesaurusLibrary.My.Resources
{
    public static partial class Resources
    {
        public static string MESSAGE_INFORMATION
        {
            get { return "Information"; }
        }

        public static string REMOVE_RSHP
        {
            get { return "Do you want to remove the selected relationships?"; }
        }

        /// <summary>
        /// This is a format string: string.Format must supply the two terms of the relationship as
        /// {0} and {1}.
        /// </summary>
        public static string CONFIRM_DELETE_RSHP_FORMAT
        {
            get { return "The relationship between {0} and {1} will be deleted. Do you want to continue?"; }
        }

        public static string CONFIRM_ACTION_MAKE_ROOT_TERM
        {
            get { return "The term will become a root term of the thesaurus. Do you want to continue?"; }
        }
    }
}
