/*
 * Holds the on/off choices of a partial copy as thirteen boolean properties, each a plain get and
 * set over its own field with no checks. The copy controller keeps an instance taken from the
 * older step-2 form and, after a successful copy, reads its Thesaurus flag to decide whether the
 * target's thesaurus is saved too.
 */
namespace Cake.DomainReuser.Configuration.Configuration.CopyDatabase
{
    /// <summary>
    /// There is no constructor and no validation, so any combination of flags can be stored,
    /// including all false.
    /// </summary>
    public class CopyPartial
    {
        /// <summary>
        /// variables
        /// </summary>
        private bool terminology;
        /// <summary>
        /// Every flag starts false, so a new instance selects nothing until its setters run.
        /// </summary>
        private bool thesaurus;
        private bool lightOntology;
        private bool inferenceRules;
        private bool asociatedInferenceRulePatternGroup;
        private bool subdomainsPatternGroup;
        private bool asociatedPatternGroupInferenceRule;
        private bool tokenization;
        private bool stemming;
        private bool tagging;
        private bool clusters;
        private bool notOntology;
        private bool checkPatternNamesInTargetDatabase;

        /// <summary>
        /// Terminology variable
        /// </summary>
        public bool Terminology
        {
            get { return terminology; }
            set { terminology = value; }
        }

        /// <summary>
        /// Thesaur variable
        /// </summary>
        public bool Thesaurus
        {
            // The only flag the copy controller reads. When the controller holds no CopyPartial at
            // all, it behaves as if this were true.
            get { return thesaurus; }
            set { thesaurus = value; }
        }

        /// <summary>
        /// LightOntology variable
        /// </summary>
        public bool LightOntology
        {
            get { return lightOntology; }
            set { lightOntology = value; }
        }

        /// <summary>
        /// InferenceRules variable
        /// </summary>
        public bool InferenceRules
        {
            get { return inferenceRules; }
            set { inferenceRules = value; }
        }

        /// <summary>
        /// AsociatedInferenceRulePatternGroup variable
        /// </summary>
        public bool AsociatedInferenceRulePatternGroup
        {
            get { return asociatedInferenceRulePatternGroup; }
            set { asociatedInferenceRulePatternGroup = value; }
        }

        /// <summary>
        /// subdomains pattern group of disambiguation rules variable
        /// </summary>
        public bool SubdomainsPatternGroup
        {
            get { return subdomainsPatternGroup; }
            set { subdomainsPatternGroup = value; }
        }

        /// <summary>
        /// Asociated PatternGroup inference rule variable
        /// </summary>
        public bool AsociatedPatternGroupInferenceRule
        {
            get { return asociatedPatternGroupInferenceRule; }
            set { asociatedPatternGroupInferenceRule = value; }
        }

        /// <summary>
        /// Tokenization variable
        /// </summary>
        public bool Tokenization
        {
            get { return tokenization; }
            set { tokenization = value; }
        }

        /// <summary>
        /// Stemming variable
        /// </summary>
        public bool Stemming
        {
            get { return stemming; }
            set { stemming = value; }
        }

        /// <summary>
        /// Tagging variable
        /// </summary>
        public bool Tagging
        {
            get { return tagging; }
            set { tagging = value; }
        }

        /// <summary>
        /// Clusters variable
        /// </summary>
        public bool Clusters
        {
            get { return clusters; }
            set { clusters = value; }
        }

        /// <summary>
        /// NotOntology variable
        /// </summary>
        public bool NotOntology
        {
            get { return notOntology; }
            set { notOntology = value; }
        }

        /// <summary>
        /// CheckPatternNamesInTargetDatabase variable
        /// </summary>
        public bool CheckPatternNamesInTargetDatabase
        {
            // The setter stores the value without checking it against the other flags.
            get { return checkPatternNamesInTargetDatabase; }
            set { checkPatternNamesInTargetDatabase = value; }
        }
    }
}
