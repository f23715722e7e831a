/*
 * A user control with no behaviour of its own: Init passes the DataStore to the shared base
 * control and returns the base's success flag.
 */
using Cake.DomainReuser.BLL;
using KnowledgeManager.PL.Base;

namespace Cake.DomainReuser.Configuration.OptimizationProcesses.GenerateBigrams
{
    public partial class GenerateBigrams : KnowledgeManagerBaseUserControl
    {
        public GenerateBigrams() {
            InitializeComponent();
        }

        public bool Init(DataStore dataStore)
        {
            bool bRetVal = base.Init(dataStore);

            return bRetVal;
        }
    }
}
