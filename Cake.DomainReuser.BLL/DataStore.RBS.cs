using Cake.Engine;

namespace Cake.DomainReuser.BLL
{
    public partial class DataStore
    {
        /// <summary>
        /// The engine the rule-based system runs its rules over; null until InitRBSEngine.
        /// </summary>
        public CAKEEngine RBSENGINE { get; private set; }

        /// <summary>
        /// (Re)starts the rule-based system over the data store's engine and loads its rules for the jobs that run them
        /// (the connection window's filters, SIP, transformations, V&amp;V); with loadForQualityAssessment also for the
        /// quality assessment.
        /// </summary>
        public void InitRBSEngine(bool loadForQualityAssessment, bool loadRules)
        {
            RBSENGINE = Engine;
            if (loadRules)
            {
                RBS_Rule.LoadAllRBSRulesForConnectionWindow(RBSENGINE);
                RBS_Rule.LoadAllRBSRulesForSIP(RBSENGINE);
                RBS_Rule.LoadAllRBSRulesForTransformation(RBSENGINE);
                RBS_Rule.LoadAllRBSRulesForV_V(RBSENGINE);
                if (loadForQualityAssessment)
                {
                    RBS_Rule.LoadAllRBSRulesForXQA(RBSENGINE);
                }
            }
        }
    }
}
