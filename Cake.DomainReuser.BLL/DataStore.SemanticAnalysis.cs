namespace Cake.DomainReuser.BLL
{
    public partial class DataStore
    {
        private SemanticAnalysisRepository semanticAnalysis;

        /// <summary>
        /// The new-pattern wizard's slot checks and a pattern's slot setups.
        /// </summary>
        public SemanticAnalysisRepository SemanticAnalysis
        {
            get
            {
                if (this.semanticAnalysis == null)
                {
                    this.semanticAnalysis = new SemanticAnalysisRepository(this);
                }

                return this.semanticAnalysis;
            }
        }
    }
}
