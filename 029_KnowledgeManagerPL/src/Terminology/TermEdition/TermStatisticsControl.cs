using System.Globalization;
using System.Windows.Controls;
using Cake.DomainReuser.BLL;
using Cake.Engine;

namespace KnowledgeManager.PL.Terminology.TermEdition
{
    /// <summary>
    /// The term editor's statistics of the term in the base corpus (corpus size, DF, TF, TFxDF): shown, not
    /// edited, and handed back as they were when the term is saved.
    /// </summary>
    public class TermStatisticsControl : UserControl
    {
        private readonly TextBlock statisticsTextBlock = new TextBlock();

        public TermStatisticsControl()
        {
            Content = statisticsTextBlock;
        }

        public long App_BaseCorpus { get; private set; }

        public long DF { get; private set; }

        public double TF { get; private set; }

        public double TFxDF { get; private set; }

        /// <summary>
        /// Takes the term's statistics; a new term has none (all zero).
        /// </summary>
        public bool Init(DataStore dataStore, Term term, bool isInsert, int withoutNewTerm)
        {
            App_BaseCorpus = term != null ? term.App_BaseCorpus : 0;
            DF = term != null ? term.DF : 0;
            TF = term != null ? term.TF : 0;
            TFxDF = term != null ? term.TFxDF : 0;
            statisticsTextBlock.Text = string.Format(CultureInfo.CurrentCulture, "Corpus: {0}\nDF: {1}\nTF: {2}\nTFxDF: {3}", App_BaseCorpus, DF, TF, TFxDF);
            return true;
        }
    }
}
