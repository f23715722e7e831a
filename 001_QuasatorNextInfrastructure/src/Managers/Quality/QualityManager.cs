/*
 * Runs requirement authoring and quality evaluation for the session's current module and
 * requirement, and looks up stored quality for a work product. AuthorAndCalculateQuality gathers
 * the module's patterns through QualityPatternManager and picks the requested group and pattern.
 * It then prepares spell checking, ontology settings and cached rule and term groups on the
 * session, asks the repository to author the text and, unless only authoring is wanted, to compute
 * its quality. Both methods read BlockRow, Module, Project and Requirement from
 * session.QualityManager, which ModuleManager and RequirementManager partly fill, and they log
 * exceptions instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Quasator.Next.Infrastructure.Session;
using Quarinor.Face.Authoring;
using Quarinor.Face;
using Quarinor.Bll;
using Cake.Engine;
using Cake.Indexer;
using Cake.Utilities;
using SRL.Mappings.SESContent;
using SRL.Mappings.SESContent.BLL;
using Quasator.Next.Infrastructure.Extensions;
using Ralleno.NET.Processor.Requirements;
using Quarinor.IndividualMetrics;
using SRL.Mappings.Core;

namespace Quasator.Next.Infrastructure.Managers.Quality
{
    public class QualityManager
    {
        private readonly QualityPatternManager _qualityPatternManager;
        public QualityManager(QualityPatternManager qualityPatternManager)
        {
            _qualityPatternManager = qualityPatternManager;
        }
        /// <summary>
        /// Returns the last value assigned to calculated: AuthorText's result, replaced by
        /// Calculate_Quality's when IsOnlyAuthoring is false and that call completes. The out
        /// values keep the defaults set below unless a repository call fills them.
        /// </summary>
        public bool AuthorAndCalculateQuality(SesNextSession session, string description, string header, 
                                                out AuthoringMetric[] featuresByMetric, out double globalqualityAbsoluteValue
                                                , out int globalqualityId, out PossibleElement[] nextPossibleElementsByPatternExamples
                                                , out PossibleElement[] nextElementsByModuleExamples, out PossibleElement[] nextPossibleElementsByGrammar
                                                , out MatchingPattern[] matchingPatterns, out MatchingState matchingState
                                                , out TermsAssistantItem[] nextPossibleTerms, out string matchedPath
                                                , out MatchedPattern[] matchedPatterns, int? currentAuthoringPatternGroupCode = null, int? currentAuthoringPatternCode = null
                                                , bool IsOnlyAuthoring = false)
        {
            // These defaults are what the caller gets when the guard below fails: false, zeros, an
            // empty path, nulls and MatchingState.NoSent.
            bool calculated = false;
            featuresByMetric = null;
            globalqualityId = 0;
            globalqualityAbsoluteValue = 0;
            matchedPatterns = null;
            matchedPath = string.Empty;
            nextPossibleElementsByPatternExamples = null;
            nextElementsByModuleExamples = null;
            nextPossibleElementsByGrammar = null;
            matchingPatterns = null;
            matchingState = MatchingState.NoSent;
            nextPossibleTerms = null;
            // Quality work runs only when the repository reports block metrics, for the current
            // block row's id when one is set and without an id otherwise. A null DataBaseManager
            // makes this false without touching the repository.
            bool calculateQuality = session.DataBaseManager != null && (session.QualityManager.BlockRow != null ? session.DataBaseManager.RequirementsAuthoringRepository.HasBlockMetrics(session.QualityManager.BlockRow.id) : session.DataBaseManager.RequirementsAuthoringRepository.HasBlockMetrics());

            // Engine, indexer and retrieval must all be available too, or everything is skipped
            // and false is returned.
            if (session.DataBaseManager != null && session.Engine != null && session.DataStore.Indexer != null && session.DataStore.Retrieval != null && calculateQuality)
            {
                try
                {
                    int id_project = 0;
                    var user = ((CAKEEngine)session.Engine).ActiveUser;

                    // When Module is unset, the module is loaded from SesModuleCodeInSource, the
                    // code stored by ModuleManager.GetOrCreateAuthoringModule.
                    var module = session.QualityManager.Module ?? MappeableElement.LoadMEFromSAS<Module>(session.QualityManager.SesModuleCodeInSource, session.Engine, null, false, null, true);

                    _qualityPatternManager.GetAllPatternsAndGroupsFromModuleConfiguration(module, session.Engine, out var patterns, out var patternGroups);

                    Pattern_Group currentAuthoringPatternGroup = null;
                    if (patternGroups?.Count > 0)
                    {
                        // Only the first matching group is taken. A null entry matches when no
                        // group code was requested; otherwise the group's InternalCode must equal
                        // the code. Its patterns are merged into the module list, skipping any
                        // whose InternalCode is already there.
                        foreach (var pattern_group in patternGroups)
                        {
                            if (currentAuthoringPatternGroup == null) // If not found the selected pattern group
                            {
                                if (pattern_group == null ? currentAuthoringPatternGroupCode == null : pattern_group.InternalCode == currentAuthoringPatternGroupCode)
                                {
                                    currentAuthoringPatternGroup = pattern_group;

                                    var modulePatterns = currentAuthoringPatternGroup?.Patterns()?.Keys;
                                    if (modulePatterns != null && modulePatterns.Count > 0)
                                    {
                                        foreach (var pattern in modulePatterns)
                                        {
                                            if (!patterns.Any(p => p.InternalCode == pattern.InternalCode))
                                            {
                                                patterns.Add(pattern);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // The current pattern is the first whose InternalCode equals the requested
                    // code, or null for an empty list or no match.
                    var currentAuthoringPattern = patterns?.Count > 0 ? patterns?.Where(pattern => pattern.InternalCode == currentAuthoringPatternCode)?.FirstOrDefault() : null;
                    AuthoringPatternGroup evaluatedPatternsGroup = null;

                    // Group code -2 builds a synthetic group for all patterns in the correctness
                    // configuration. The pattern is then looked up among all of the engine's
                    // patterns rather than the module's, and this group takes precedence over any
                    // selected group when authoring.
                    if (currentAuthoringPatternGroupCode == -2)
                    {
                        evaluatedPatternsGroup = new AuthoringPatternGroup(-2, "All patterns within the correctness configuration", 0);
                        currentAuthoringPattern = session.Engine.Patterns.Values?.Where(pattern => pattern.InternalCode == currentAuthoringPatternCode)?.FirstOrDefault();
                    }

                    DevExpressSpellChecker.GetOrCreateSharedSpellChecker(session.DataStore.Indexer);

                    if (session.Engine != null)
                    {
                        // The ontology setting is switched on for the indexer's JC domain artifact
                        // type and then read back.
                        int ontology = session.DataStore.Indexer.Repository.DomainArtifactType.JC;
                        var withBase = false;

                        session.DataBaseManager.SystemConfigurationRepository.SetOntologyConfig(true, ontology);
                        session.DataBaseManager.SystemConfigurationRepository.GetOntologyConfig(out withBase, out ontology);
                    }

                    // Rule and term groups are built once per session and reused by later calls,
                    // while a new CorrectnessProcessor is created on every call.
                    if (session.QualityManager.RuleGroups == null)
                    {
                        session.QualityManager.RuleGroups = new RuleGroups(session.Engine);
                    }

                    if (session.QualityManager.TermGroups == null)
                    {
                        session.QualityManager.TermGroups = new TermGroups(session.DataStore.Indexer);
                    }

                    // Inicialización de diccionario personalizado
                    session.QualityManager.CustomSpellCheckerDictionary = session.DataBaseManager.RequirementsAuthoringRepository.OntologyDictionaryUri;

                    DevExpressSpellChecker.EnsureSpellcheckerByIndexerInCache(session.DataStore.Indexer);

                    session.QualityManager.CorrectnessProcessor = new CorrectnessProcessor();


                    // Authoring failures are logged here so the quality step below still runs.
                    try
                    {
                        // Evalucación de pattern matching
                        string error = string.Empty;
                        string id = string.Empty;
                        // Fills the matching state, matched path, matched and candidate patterns,
                        // and the next possible elements by grammar, pattern examples and module
                        // examples through ref arguments. id_project is carried on into
                        // Calculate_Quality.
                        calculated = session.DataBaseManager.RequirementsAuthoringRepository.AuthorText(session.DataStore.Indexer, session.DataStore.Retrieval
                                                                , session.QualityManager.Project.Database.User, ref user, description, evaluatedPatternsGroup ?? currentAuthoringPatternGroup?.ToAuthoringPatternGroup(), currentAuthoringPattern?.ToAuthoringPattern()
                                                                , ref matchingState, ref matchedPath, ref matchedPatterns, ref matchingPatterns, ref nextPossibleElementsByGrammar
                                                                , ref nextPossibleElementsByPatternExamples, ref nextElementsByModuleExamples
                                                                , ref id, ref id_project, ref error, session.Engine);
                        if (calculated)
                        {
                            var terms = new List<TermsAssistantItem>();
                            var termsCurrentPhase = session.DataBaseManager.RequirementsAuthoringRepository.GetSimpleTermsForAssistance(session.Engine);
                            if (termsCurrentPhase?.Count > 0)
                            {
                                terms.AddRange(termsCurrentPhase);
                            }

                            termsCurrentPhase = session.DataBaseManager.RequirementsAuthoringRepository.GetCompoundTermsForAssistance();
                            if (termsCurrentPhase?.Count > 0)
                            {
                                terms.AddRange(termsCurrentPhase);
                            }

                            // Clearing the returned list leaves terms untouched, since AddRange
                            // already copied its items.
                            termsCurrentPhase?.Clear();
                            // DistinctBy keeps the first item per TermName, so a simple term wins
                            // over a compound term of the same name.
                            nextPossibleTerms = terms?.DistinctBy(term => term.TermName)?.ToArray() ?? [];
                        }
                    }
                    catch (Exception exc)
                    {
                        Cake.Engine.GenericLog.GetInstance().WriteException(exc);
                    }

                    // With IsOnlyAuthoring the quality step is skipped and the out metrics keep
                    // their defaults.
                    if (!IsOnlyAuthoring)
                    {
                        // Evaluación de la calidad
                        Artifact jcInstance = null;
                        List<Cake.Indexer.PatternsTree.AuthoringInfo> matchesWithPos = null;
                        _ = session.DataBaseManager?.RequirementsAuthoringRepository?.BlockRow?.NullableSaveQualityInRMS;
                        var qualityMatchingState = new MatchingState();
                        MatchedPatternMismatch matchedPatternMismatch = null;

                        // Quality uses the header as well as the description, the cached term and
                        // rule groups and this call's processor. It fills the global quality id
                        // and value and the per-metric features, and can replace the
                        // matchedPatterns set by authoring.
                        calculated = session.DataBaseManager.RequirementsAuthoringRepository.Calculate_Quality(session.DataStore.Indexer, session.DataStore.Retrieval, session.QualityManager.TermGroups,
                                                    session.QualityManager.RuleGroups, session.QualityManager.Project.Database.User, ref user, header, description, null, null, session.QualityManager.CorrectnessProcessor,
                                                    session.DataBaseManager, ref qualityMatchingState, ref matchedPatterns, ref globalqualityId, ref globalqualityAbsoluteValue, ref featuresByMetric, ref jcInstance, 
                                                    ref matchesWithPos, ref matchedPatternMismatch, ref id_project);
                    }
                }
                catch (Exception ex)
                {
                    Cake.Engine.GenericLog.GetInstance().WriteException(ex);
                }
            }
            return calculated;
        }

        /// <summary>
        /// Builds the stored quality of a work product from the session's current requirement and
        /// module. The result is true only when a quality object comes back, and message is set
        /// only when none does.
        /// </summary>
        public bool GetWorkproductQuality(SesNextSession session, string workProductInternalCode, out IRequirementQuality requirementQuality, out string message)
        {
            requirementQuality = null;
            message = string.Empty;
            bool result = false;

            if (session.DataBaseManager != null && session.Engine != null && session.DataStore.Indexer != null && session.DataStore.Retrieval != null)
            {
                try
                {
                    // The requirement must already exist, for example from
                    // RequirementManager.Init. Its work product code is overwritten with the
                    // requested one before the lookup, and that change stays on the session.
                    session.QualityManager.Requirement.WorkProductInternalCode = workProductInternalCode;
                    // Indexer and retrieval are passed by ref, so the repository may replace the
                    // instances held in DataStore.
                    requirementQuality = session.DataBaseManager.RequirementsAuthoringRepository.BuildQualityRequirementFromIWorkproductInformation(
                                                    ref session.DataStore.Indexer, ref session.DataStore.Retrieval, session.QualityManager.Requirement
                                                    , session.QualityManager.Module);
                    if (requirementQuality != null)
                    {
                        result = true;
                    }
                    else
                    {
                        message = "No quality information associated with this workproduct has been found.";
                    }
                }
                catch (Exception exception)
                {
                    // On an exception the result stays false and message stays empty.
                    Cake.Engine.GenericLog.GetInstance().WriteException(exception);
                }
            }
            return result;
        }
    }
}
