using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using ImolaQualityChecker = Cake.DomainReuser.BLL.ImolaServiceReference.QualityChecker;

namespace Cake.DomainReuser.IMOLAQualityCheckerSelector
{
    /// <summary>
    /// The quality checkers the central repository knows (of the languages given; of every language without them),
    /// for the administration of their quality revisions; the one picked is SelectedQualityChecker.
    /// </summary>
    public class QualityCheckerSelectorUserControl : UserControl
    {
        private readonly ListBox checkersList = new ListBox();

        public QualityCheckerSelectorUserControl()
        {
            Content = checkersList;
        }

        public ImolaQualityChecker SelectedQualityChecker
        {
            get { return checkersList.SelectedItem as ImolaQualityChecker; }
        }

        /// <summary>
        /// Lists the checkers; activateButton tells whether there is any to pick.
        /// </summary>
        public void Init(DataStore dataStore, List<Language> languages, out bool activateButton)
        {
            List<ImolaQualityChecker> checkers = new List<ImolaQualityChecker>();
            if (dataStore != null && dataStore.ImolaSoapClient != null)
            {
                checkers.AddRange((dataStore.ImolaSoapClient.Imola_GetQualityCheckers() ?? new ImolaQualityChecker[0])
                    .Where(checker => languages == null || languages.Any(language => language != null && language.JC == checker.JCLanguage)));
            }
            checkersList.ItemsSource = checkers;
            activateButton = checkers.Count > 0;
        }
    }
}
