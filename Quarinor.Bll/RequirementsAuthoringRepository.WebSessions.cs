using Cake.Engine;
using Cake.Indexer;
using Cake.Indexer.PatternsTree;
using Core.Enums;
using Quarinor.Face;
using Quarinor.Face.Authoring;
using Quarinor.IndividualMetrics;
using Ralleno.NET.Processor.Requirements;
using System.Collections.Generic;

namespace Quarinor.Bll
{
    public partial class RequirementsAuthoringRepository
    {
        /// <summary>
        /// Measures a text as the web sessions call it, with the database manager they hold; the metrics
        /// are this repository's current block's.
        /// </summary>
        public bool Calculate_Quality(Indexer indexer, CAKERetrieval retrieval, TermGroups termGroups, RuleGroups ruleGroups,
            string userName, ref User user, string headerText, string descriptionText,
            AuthoringPatternGroup patternGroup, AuthoringPattern pattern, CorrectnessProcessor correctnessProcessor, DataBaseManager dataBaseManager,
            ref MatchingState matchingState, ref MatchedPattern[] matchedPatterns,
            ref int globalqualityId, ref double globalqualityAbsoluteValue, ref AuthoringMetric[] featuresByMetric,
            ref Artifact firstSuccessfullArtifact, ref List<AuthoringInfo> authoringInfoList,
            ref MatchedPatternMismatch matchedPatternMismatch, ref int patternsFollowed)
        {
            bool calculated = Calculate_Quality(indexer, retrieval, termGroups, ruleGroups, userName, ref user, headerText, descriptionText,
                patternGroup, pattern, correctnessProcessor, ref matchingState, ref matchedPatterns, ref globalqualityId,
                ref globalqualityAbsoluteValue, ref featuresByMetric, ref firstSuccessfullArtifact, ref authoringInfoList,
                ref matchedPatternMismatch, ref patternsFollowed);
            foreach (AuthoringMetric metric in featuresByMetric ?? new AuthoringMetric[0])
            {
                metric.Quality = QualityRepository.GetQualityLevelName(metric.QualityId);
            }
            return calculated;
        }

        /// <summary>
        /// Follows a text through the patterns as the web sessions call it, with their session's engine; the
        /// patterns are those of the indexer's engine.
        /// </summary>
        public bool AuthorText(Indexer indexer, CAKERetrieval retrieval, string userName, ref User user, string text,
            AuthoringPatternGroup patternGroup, AuthoringPattern pattern,
            ref MatchingState matchingState, ref string matchedPath, ref MatchedPattern[] matchedPatterns, ref MatchingPattern[] matchingPatterns,
            ref PossibleElement[] nextPossibleElementsByGrammar, ref PossibleElement[] simplePossibleElementsByGrammar,
            ref PossibleElement[] compoundPossibleElementsByGrammar, ref string disambiguationReport, ref int patternsFollowed,
            ref string nextPossibleTermsCause, CAKEEngine engine)
        {
            return AuthorText(indexer, retrieval, userName, ref user, text, patternGroup, pattern, ref matchingState, ref matchedPath,
                ref matchedPatterns, ref matchingPatterns, ref nextPossibleElementsByGrammar, ref simplePossibleElementsByGrammar,
                ref compoundPossibleElementsByGrammar, ref disambiguationReport, ref patternsFollowed, ref nextPossibleTermsCause);
        }

        /// <summary>
        /// Registers the project as the web sessions open it: its words are indexed by the engine's own
        /// refresh and its old versions are kept, so neither flag changes the registration.
        /// </summary>
        public bool InitProject(RQSApp app, IProject project, bool updateWordIndexation, bool ignoreOldVersion, bool readOnly = false)
        {
            return InitProject(app, project, readOnly);
        }

        /// <summary>
        /// The saved quality of a work product of a block, measured again with the session's term groups
        /// when the block is the current one.
        /// </summary>
        public IRequirementQuality BuildQualityRequirementFromIWorkproductInformation(ref Indexer indexer, ref CAKERetrieval retrieval,
            IWorkproductInformation workproduct, IBlock block)
        {
            return BuildQualityRequirementFromIWorkproductInformation(ref indexer, ref retrieval, workproduct, block, null, null, default);
        }
    }
}
