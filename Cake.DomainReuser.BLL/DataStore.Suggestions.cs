/*
 * Creates the SuggestionsRepository over Engine on first access and reuses that instance
 * afterwards.
 */
namespace Cake.DomainReuser.BLL
{
    public partial class DataStore
    {
        private SuggestionsRepository suggestions;

        /// <summary>
        /// The engine's suggestions.
        /// </summary>
        public SuggestionsRepository Suggestions
        {
            get { return suggestions ?? (suggestions = new SuggestionsRepository(Engine)); }
        }
    }
}
