using System.Linq;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.Engine;

namespace Cake.DomainReuser.Domain.Tagging.TermTagProbabilities
{
    /// <summary>
    /// The main window's term-tag probabilities: each term tag of the engine with its probability and number of
    /// appearances in the domain's texts and in the base corpus.
    /// </summary>
    public class TermTagProbabilities : UserControl
    {
        private readonly DataGridView probabilitiesDataGridView;

        public TermTagProbabilities()
        {
            probabilitiesDataGridView = new DataGridView
            {
                Name = "probabilitiesDataGridView",
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            probabilitiesDataGridView.Columns.Add("termTagColumn", "Term tag");
            probabilitiesDataGridView.Columns.Add("probDomainColumn", "Prob. domain");
            probabilitiesDataGridView.Columns.Add("appDomainColumn", "App. domain");
            probabilitiesDataGridView.Columns.Add("probBaseCorpusColumn", "Prob. base corpus");
            probabilitiesDataGridView.Columns.Add("appBaseCorpusColumn", "App. base corpus");
            Controls.Add(probabilitiesDataGridView);
        }

        public void Init(DataStore dataStore)
        {
            probabilitiesDataGridView.Rows.Clear();
            foreach (Term_Tag termTag in dataStore.Engine.Term_Tags.Values.OrderBy(tag => tag.Description))
            {
                probabilitiesDataGridView.Rows.Add(termTag.Description, termTag.Prob_Domain, termTag.App_Domain, termTag.Prob_BaseCorpus, termTag.App_BaseCorpus);
            }
        }
    }
}
