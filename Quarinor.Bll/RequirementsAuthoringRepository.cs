/*
 * Keeps one authoring session's state and answers its requests. InitProject, InitBlock and
 * InitRequirement are called in that order: they set the project id, then the block row with its
 * metrics, then the current work product, and each clears whatever depends on it. Texts are split
 * into words and matched against engine patterns by PatternMatcher; AuthorText reports the
 * patterns matched whole or in part and what may fill the next slot, and remembers those terms for
 * the assistant lists. Calculate_Quality and SaveEditingRequirementQuality run the block's metrics
 * over the description, and the latter also writes the result through RequirementRepository.
 */
using Cake.Engine;
using Cake.Indexer;
using Cake.Indexer.PatternsTree;
using Core.Enums;
using Quarinor.Dal;
using Quarinor.Face;
using Quarinor.Face.Authoring;
using Quarinor.IndividualMetrics;
using Ralleno.NET.Processor.Requirements;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Quarinor.Bll
{
    /// <summary>
    /// The authoring context of a session: the project, block and requirement being authored, the
    /// patterns a text is authored against, the terms offered for the next slot, and the quality
    /// computed and saved for the requirement.
    /// </summary>
    public partial class RequirementsAuthoringRepository
    {
        private readonly DataBaseManager _manager;

        private IProject _project;
        /// <summary>
        /// The indexer that _terms was built from, compared by reference in GetTerms.
        /// </summary>
        private Indexer _termsIndexer;
        private TermGroups _terms;
        /// <summary>
        /// Each possibility offered by the last AuthorText call, paired with its first term or
        /// null; replaced on every AuthorText call and read by the assistant lists.
        /// </summary>
        private List<Tuple<string, Term>> _nextSlotTerms = new List<Tuple<string, Term>>();
        /// <summary>
        /// Terms supplied by the caller, appended to the simple term list until they are removed.
        /// </summary>
        private ICollection<TermsAssistantItem> _termsFromTheOutside;

        internal RequirementsAuthoringRepository(DataBaseManager manager)
        {
            _manager = manager;
        }

        public int? CurrentProjectId { get; private set; }

        public IBlock Block { get; private set; }

        public IrqaBlock.IrqaBlockRow BlockRow { get; private set; }

        /// <summary>
        /// The metrics the current block's quality is measured with (those of its metric template).
        /// </summary>
        public QualityCache CurrentBlockConfigurationForCCCMetrics { get; private set; }

        public IWorkproductInformation Workproduct { get; private set; }

        /// <summary>
        /// The last authored text as its words were read: lower case, single spaced.
        /// </summary>
        public string V1 { get; private set; }

        /// <summary>
        /// Registers the project in the quality database for an application.
        /// </summary>
        public bool InitProject(RQSApp app, IProject project, bool readOnly, bool verbose)
        {
            // Registering a project drops the block, its metrics and the work product, since they
            // belonged to the previous project; the result is always true.
            CurrentProjectId = _manager.ProjectRepository.EnsureProject(project);
            _project = project;
            Block = null;
            BlockRow = null;
            CurrentBlockConfigurationForCCCMetrics = null;
            Workproduct = null;
            return true;
        }

        /// <summary>
        /// Makes a block of the current project the current one, with the metrics of its template.
        /// </summary>
        public bool InitBlock(CAKEEngine engine, IBlock block, bool reloadMetrics)
        {
            // A block needs a current project; without one, or without a block, nothing changes
            // and false is returned.
            if (!CurrentProjectId.HasValue || block == null)
            {
                return false;
            }
            // The block's row is ensured before the block becomes current, and the work product is
            // dropped because it belonged to the previous block.
            BlockRow = _manager.BlockRepository.EnsureBlock(CurrentProjectId.Value, block);
            Block = block;
            Workproduct = null;
            // Metrics carry over between blocks unless a reload is asked for or none are loaded
            // yet, so with reloadMetrics false a new block keeps the previous block's metrics.
            if (reloadMetrics || CurrentBlockConfigurationForCCCMetrics == null)
            {
                LoadBlockMetrics();
            }
            return true;
        }

        private void LoadBlockMetrics()
        {
            // The project's cache is preferred; otherwise a cache is fetched from the repository.
            QualityCache cache = _manager.ProjectQualityCache ?? _manager.QualityCacheRepository.GetQualityCache(null, false);
            // The template is the block's MetricsBlock when that is set, otherwise the block
            // itself when it is marked DefaultForMetrics, otherwise none; for example, a block
            // with id 7, no MetricsBlock and DefaultForMetrics true uses template 7.
            int? template = !BlockRow.IsMetricsBlockNull() ? BlockRow.MetricsBlock : BlockRow.DefaultForMetrics ? BlockRow.id : (int?)null;
            List<QuarinorMetric.QuarinorMetricRow> metrics = cache.GetMetricsOfTemplate(template);
            QuarinorMetric.QuarinorMetricDataTable metricTable = new QuarinorMetric.QuarinorMetricDataTable();
            QuarinorMetricRange.QuarinorMetricRangeDataTable rangeTable = new QuarinorMetricRange.QuarinorMetricRangeDataTable();
            // Copies the template's metrics, and only the ranges of those metrics, into fresh
            // tables, so the block's cache holds no other metrics.
            foreach (QuarinorMetric.QuarinorMetricRow metric in metrics)
            {
                metricTable.ImportRow(metric);
                foreach (QuarinorMetricRange.QuarinorMetricRangeRow range in cache.MetricRanges.Where(r => r.QuarinorMetric == metric.id))
                {
                    rangeTable.ImportRow(range);
                }
            }
            // The new cache maps the template id to the ids of its metrics; with no template the
            // map is empty.
            CurrentBlockConfigurationForCCCMetrics = new QualityCache(metricTable, rangeTable,
                template.HasValue ? new Dictionary<int, List<int>> { { template.Value, metrics.Select(m => m.id).ToList() } } : new Dictionary<int, List<int>>());
        }

        public bool HasBlockMetrics()
        {
            // A null cache and a cache with no metrics both count as none, and then the quality
            // methods return false.
            return CurrentBlockConfigurationForCCCMetrics != null && CurrentBlockConfigurationForCCCMetrics.Metrics.Count > 0;
        }

        /// <summary>
        /// Makes the current block take the metrics of a metric template.
        /// </summary>
        public bool SetDefaultMetricsForBlock(CAKEEngine engine, int metricsTemplateId, string metricsTemplateName, bool verbose)
        {
            // Fails without a current block or when the repository refuses the change; on success
            // the row is read again so MetricsBlock shows the new template before the metrics are
            // reloaded.
            if (BlockRow == null || !_manager.BlockRepository.SetMetricsBlock(BlockRow.id, metricsTemplateId))
            {
                return false;
            }
            BlockRow = _manager.BlockRepository.GetBlockById(BlockRow.id);
            LoadBlockMetrics();
            return true;
        }

        /// <summary>
        /// Makes a work product of the current block the current one; its row is added when missing.
        /// </summary>
        public bool InitRequirement(CAKEEngine engine, IWorkproductInformation workproduct, IDbTransaction myTransaction, bool updateTexts)
        {
            if (BlockRow == null || workproduct == null)
            {
                return false;
            }
            // With updateTexts the row's absolute number, header and text are refreshed from the
            // work product; otherwise the row is written only when it doesn't exist yet.
            if (updateTexts || _manager.RequirementRepository.GetRequirement(BlockRow.id, workproduct.WorkProductInternalCode) == null)
            {
                _manager.RequirementRepository.EnsureRequirement(BlockRow.id, workproduct);
            }
            Workproduct = workproduct;
            return true;
        }

        public void GetRequirementAttributes(ref string requirementCode, ref string requirementHeader, ref string requirementText)
        {
            // Workproduct must be set by InitRequirement; after EndRequirement it is null and this
            // throws a NullReferenceException.
            requirementCode = Workproduct.WorkProductInternalCode;
            requirementHeader = Workproduct.Header;
            requirementText = Workproduct.Description;
        }

        public bool EndRequirement()
        {
            Workproduct = null;
            return true;
        }

        public AuthoringPatternGroup[] GetPatternGroups(CAKEEngine engine)
        {
            // Groups are ordered by internal code and numbered from 0 in that order.
            return engine.Pattern_Groups.Values.OrderBy(g => g.InternalCode)
                .Select((g, order) => new AuthoringPatternGroup(g.InternalCode, g.Name, order)).ToArray();
        }

        /// <summary>
        /// The patterns of a group: -2 all patterns of all groups, -1 none.
        /// </summary>
        public AuthoringPattern[] GetPatternsByPatternGroup(CAKEEngine engine, AuthoringPatternGroup group)
        {
            IEnumerable<Pattern> patterns;
            if (group.Code == -2)
            {
                // For -2, patterns shared by several groups appear only once.
                patterns = engine.Pattern_Groups.Values.SelectMany(g => g.Patterns().Keys).Distinct();
            }
            else if (group.Code == -1)
            {
                patterns = new Pattern[0];
            }
            else
            {
                // An unknown group code gives no patterns rather than an error.
                patterns = engine.Pattern_Groups.TryGetValue(group.Code, out Pattern_Group patternGroup) ? patternGroup.Patterns().Keys : new List<Pattern>();
            }
            // Sorted by internal code so the list comes back in a stable order.
            return patterns.OrderBy(p => p.InternalCode).Select(ToAuthoringPattern).ToArray();
        }

        private static AuthoringPattern ToAuthoringPattern(Pattern pattern)
        {
            // Each pattern is wrapped with an empty string and an empty set, and it keeps the
            // engine pattern so that Follow can match against it directly.
            return new AuthoringPattern(pattern.InternalCode, pattern.Description, pattern.DescriptionFormat, pattern.Rule_Weight,
                String.Empty, pattern.Indexable, new HashSet<string>(), pattern);
        }

        /// <summary>
        /// The words or phrases that may come next in a text, from the indexable patterns the text
        /// begins. When the text doesn't end in a space, its last word is taken as half typed and
        /// only what begins with it is offered.
        /// </summary>
        public string[] GetPossibilitiesForNextSlot(Indexer indexer, string currentWordText)
        {
            TermGroups terms = GetTerms(indexer);
            PatternMatcher matcher = new PatternMatcher(terms);
            string text = currentWordText ?? String.Empty;
            string[] words = PatternMatcher.Words(text);
            string prefix = String.Empty;
            // When the text doesn't end in white space, its last word becomes the prefix and is
            // left out of the words matched; for "the system sh" only the words before "sh" are
            // matched, and "sh" filters what is offered.
            if (words.Length > 0 && text.Length > 0 && !Char.IsWhiteSpace(text[text.Length - 1]))
            {
                prefix = words[words.Length - 1];
                words = words.Take(words.Length - 1).ToArray();
            }
            // An ordinal sorted set, so a possibility offered by several patterns appears once and
            // in a fixed order.
            SortedSet<string> possibilities = new SortedSet<string>(StringComparer.Ordinal);
            foreach (Pattern pattern in IndexablePatterns(indexer.Engine))
            {
                PatternMatch match = matcher.Match(pattern, words);
                // Only patterns begun but not finished have a next slot, and FilledSlots is the
                // index of their first empty slot.
                if (match != null && !match.Complete)
                {
                    possibilities.UnionWith(matcher.Possibilities(PatternMatcher.Slots(pattern)[match.FilledSlots], prefix));
                }
            }
            return possibilities.ToArray();
        }

        /// <summary>
        /// Follows a text through the patterns it is authored against: the chosen pattern, else the
        /// chosen group's patterns, else (no group, -1 or -2) all indexable patterns. Fills the
        /// matching state, the patterns matched whole and begun, and what may come next.
        /// </summary>
        public bool AuthorText(Indexer indexer, CAKERetrieval retrieval, string userName, ref User user, string text,
            AuthoringPatternGroup patternGroup, AuthoringPattern pattern,
            ref MatchingState matchingState, ref string matchedPath, ref MatchedPattern[] matchedPatterns, ref MatchingPattern[] matchingPatterns,
            ref PossibleElement[] nextPossibleElementsByGrammar, ref PossibleElement[] simplePossibleElementsByGrammar,
            ref PossibleElement[] compoundPossibleElementsByGrammar, ref string disambiguationReport, ref int patternsFollowed,
            ref string nextPossibleTermsCause)
        {
            TermGroups terms = GetTerms(indexer);
            // Follow chooses the candidate patterns and matches them; words is the text as it was
            // read.
            List<PatternMatch> matches = Follow(indexer.Engine, terms, text, patternGroup, pattern, out string[] words, out patternsFollowed);
            V1 = String.Join(" ", words);
            matchingState = StateOf(words, matches);
            // Whole matches report the whole text as matched, and -1 as the group code when no
            // group is given.
            matchedPatterns = matches.Where(m => m.Complete).Select(m => new MatchedPattern
            {
                PatternCode = m.Pattern.InternalCode,
                PatternDescription = m.Pattern.Description,
                MatchedText = V1,
                PatternGroupCode = patternGroup?.Code ?? -1
            }).ToArray();
            matchingPatterns = matches.Where(m => !m.Complete).Select(m => new MatchingPattern
            {
                PatternCode = m.Pattern.InternalCode,
                PatternDescription = m.Pattern.Description,
                FilledSlots = m.FilledSlots,
                TotalSlots = m.TotalSlots
            }).ToArray();
            // The path is the description of the first whole match, and empty when there is none.
            matchedPath = matches.Where(m => m.Complete).Select(m => m.Pattern.Description).FirstOrDefault() ?? String.Empty;

            PatternMatcher matcher = new PatternMatcher(terms);
            List<PossibleElement> next = new List<PossibleElement>();
            // The assistant terms are replaced on every call, even when nothing is offered, so
            // they always belong to the last authored text.
            _nextSlotTerms = new List<Tuple<string, Term>>();
            foreach (PatternMatch match in matches.Where(m => !m.Complete))
            {
                Pattern_SLOT slot = PatternMatcher.Slots(match.Pattern)[match.FilledSlots];
                foreach (string possibility in matcher.Possibilities(slot, String.Empty))
                {
                    next.Add(new PossibleElement { Text = possibility, SlotDescription = slot.ToString(), PatternCode = match.Pattern.InternalCode });
                    // Keeps the first term the possibility is found under, or null, to supply the
                    // assistant's tag.
                    _nextSlotTerms.Add(Tuple.Create(possibility, terms.GetTerms(possibility).FirstOrDefault()));
                }
            }
            nextPossibleElementsByGrammar = next.ToArray();
            // A possibility containing a space is compound and one without is simple; together the
            // two lists cover the full list.
            simplePossibleElementsByGrammar = next.Where(e => !e.Text.Contains(" ")).ToArray();
            compoundPossibleElementsByGrammar = next.Where(e => e.Text.Contains(" ")).ToArray();
            disambiguationReport = String.Empty;
            // When nothing is offered, the cause names a whole match when the state is Matched; in
            // any other state it reports that no pattern was begun.
            nextPossibleTermsCause = next.Count > 0 ? String.Empty : matchingState == MatchingState.Matched ? "The text matches a whole pattern." : "The text begins no pattern.";
            return true;
        }

        /// <summary>
        /// The one-word terms that may come next (from the last authored text), then the terms set from the outside.
        /// </summary>
        public List<TermsAssistantItem> GetSimpleTermsForAssistance(CAKEEngine engine)
        {
            List<TermsAssistantItem> items = TermsForAssistance(false);
            if (_termsFromTheOutside != null)
            {
                // Outside terms go after the computed ones, and duplicates are not removed.
                items.AddRange(_termsFromTheOutside);
            }
            return items;
        }

        /// <summary>
        /// The terms of several words that may come next (from the last authored text).
        /// </summary>
        public List<TermsAssistantItem> GetCompoundTermsForAssistance()
        {
            return TermsForAssistance(true);
        }

        private List<TermsAssistantItem> TermsForAssistance(bool compound)
        {
            // One entry per text, keeping the first in the order AuthorText produced them; the tag
            // comes from the term's kind, or is null.
            return _nextSlotTerms.Where(t => t.Item1.Contains(" ") == compound)
                .GroupBy(t => t.Item1).Select(g => g.First())
                .Select(t => new TermsAssistantItem(t.Item2, t.Item1, t.Item2?.Kind?.Description, compound, false, false, null, null))
                .ToList();
        }

        public void SetTermsFromTheOutside(CAKEEngine engine, object source, ICollection<TermsAssistantItem> terms)
        {
            // The collection is kept by reference, so later changes the caller makes to it are
            // seen.
            _termsFromTheOutside = terms;
        }

        public void RemovePreviousTermsFromTheOutside()
        {
            _termsFromTheOutside = null;
        }

        /// <summary>
        /// The terms a word normalizes to (through the indexer), with their tag and normalized name.
        /// </summary>
        public AuthoringTerm[] NormalizeWord(Indexer indexer, string word)
        {
            // When the indexer returns null, the result is an empty array.
            return (indexer.NormalizeWord(word) ?? new List<Term>()).Select(t => new AuthoringTerm
            {
                Name = t.Name,
                Tag = t.Kind?.Description,
                NormalizedName = t.NormalizedName
            }).ToArray();
        }

        /// <summary>
        /// Measures a text with the metrics of the current block. Fails (false) when the block has
        /// no metrics.
        /// </summary>
        public bool Calculate_Quality(Indexer indexer, CAKERetrieval retrieval, TermGroups termGroups, RuleGroups ruleGroups,
            string userName, ref User user, string headerText, string descriptionText,
            AuthoringPatternGroup patternGroup, AuthoringPattern pattern, CorrectnessProcessor correctnessProcessor,
            ref MatchingState matchingState, ref MatchedPattern[] matchedPatterns,
            ref int globalqualityId, ref double globalqualityAbsoluteValue, ref AuthoringMetric[] featuresByMetric,
            ref Artifact firstSuccessfullArtifact, ref List<AuthoringInfo> authoringInfoList,
            ref MatchedPatternMismatch matchedPatternMismatch, ref int patternsFollowed)
        {
            // Without block metrics nothing is measured and the ref outputs keep their values.
            if (!HasBlockMetrics())
            {
                return false;
            }
            // Only the description is measured; the header text is not passed on.
            QualityAssessment quality = Assess(ruleGroups.Engine, termGroups, descriptionText, patternGroup, pattern, correctnessProcessor,
                out matchingState, out List<PatternMatch> matches, out patternsFollowed);
            matchedPatterns = matches.Where(m => m.Complete).Select(m => new MatchedPattern
            {
                PatternCode = m.Pattern.InternalCode,
                PatternDescription = m.Pattern.Description,
                MatchedText = descriptionText,
                PatternGroupCode = patternGroup?.Code ?? -1
            }).ToArray();
            // The partial match with the most filled slots names the slot where the text stopped
            // matching; a mismatch is reported only in the PartiallyMatched state.
            PatternMatch begun = matches.Where(m => !m.Complete).OrderByDescending(m => m.FilledSlots).FirstOrDefault();
            matchedPatternMismatch = matchingState == MatchingState.PartiallyMatched && begun != null
                ? new MatchedPatternMismatch { PatternCode = begun.Pattern.InternalCode, PatternDescription = begun.Pattern.Description, SlotIndex = begun.FilledSlots }
                : null;
            featuresByMetric = quality.Metrics;
            globalqualityId = quality.GlobalQualityId;
            globalqualityAbsoluteValue = quality.GlobalValue;
            return true;
        }

        /// <summary>
        /// Measures the current requirement's texts and saves them with their quality. The pattern
        /// group and pattern are looked up by code (-1 / -2 as in GetPatternsByPatternGroup).
        /// </summary>
        public bool SaveEditingRequirementQuality(Indexer indexer, CAKEEngine engine, CAKERetrieval retrieval, string headerText, string descriptionText,
            int authoringPatternGroupId, int authoringPatternId, bool allAuthoringGroups, CorrectnessProcessor correctnessProcessor,
            ref int qualityId, ref string commonProperties, ref string reqXml, ref DateTime qualityDate, ref int workproductId,
            ref string authoringLog, ref double qualityValue, string userName, bool verbose)
        {
            // Needs a current work product, a block and block metrics; otherwise nothing is saved
            // and false is returned.
            if (Workproduct == null || BlockRow == null || !HasBlockMetrics())
            {
                return false;
            }
            // With allAuthoringGroups the group code is -2, so the pattern is looked for among all
            // groups' patterns; an unknown pattern code leaves pattern null, and Follow then uses
            // the group's patterns, or all indexable ones for -1 or -2.
            AuthoringPatternGroup group = new AuthoringPatternGroup(allAuthoringGroups ? -2 : authoringPatternGroupId, String.Empty, 0);
            AuthoringPattern pattern = GetPatternsByPatternGroup(engine, group).FirstOrDefault(p => p.Code == authoringPatternId);
            // A negative pattern id is saved as null, while the group id is saved as given.
            QualityAssessment quality = SaveCurrentRequirementQuality(engine, GetTerms(indexer), headerText, descriptionText, group, pattern, correctnessProcessor,
                authoringPatternGroupId, authoringPatternId >= 0 ? authoringPatternId : (int?)null, userName,
                out IrqaRequisite.IrqaRequisiteRow row, out qualityDate, out commonProperties, out authoringLog);

            qualityId = quality.GlobalQualityId;
            qualityValue = quality.GlobalValue;
            reqXml = quality.Xml;
            workproductId = row.id;
            return true;
        }

        /// <summary>
        /// Measures the current requirement's description and saves its texts with their quality,
        /// the pattern group and pattern codes and the user. Gives the requirement's row, the date
        /// of the quality, the common properties and the authoring log.
        /// </summary>
        private QualityAssessment SaveCurrentRequirementQuality(CAKEEngine engine, TermGroups terms, string headerText, string descriptionText,
            AuthoringPatternGroup group, AuthoringPattern pattern, CorrectnessProcessor correctnessProcessor, int? patternGroupCode, int? patternCode,
            string userName, out IrqaRequisite.IrqaRequisiteRow row, out DateTime qualityDate, out string commonProperties, out string authoringLog)
        {
            // The text is measured first; then the row is ensured and the quality is written with
            // the current local time, which is also returned as the quality date.
            QualityAssessment quality = Assess(engine, terms, descriptionText, group, pattern, correctnessProcessor,
                out MatchingState state, out List<PatternMatch> matches, out int followed);

            // EnsureRequirement first refreshes the row's texts from the work product, and
            // SaveQuality then overwrites header and text with the edited ones.
            row = _manager.RequirementRepository.EnsureRequirement(BlockRow.id, Workproduct);
            qualityDate = DateTime.Now;
            _manager.RequirementRepository.SaveQuality(row.id, headerText, descriptionText, quality, patternGroupCode, patternCode, userName, qualityDate);

            // Joins the code and the matching state with '|', for example "REQ-1|Matched".
            commonProperties = String.Format("{0}|{1}", Workproduct.WorkProductInternalCode, state);
            authoringLog = String.Format("{0} patterns followed, state {1}", followed, state);
            return quality;
        }

        private QualityAssessment Assess(CAKEEngine engine, TermGroups terms, string text, AuthoringPatternGroup patternGroup, AuthoringPattern pattern,
            CorrectnessProcessor correctnessProcessor, out MatchingState state, out List<PatternMatch> matches, out int patternsFollowed)
        {
            matches = Follow(engine, terms, text, patternGroup, pattern, out string[] words, out patternsFollowed);
            state = StateOf(words, matches);
            List<AuthoringMetric> metrics = new List<AuthoringMetric>();
            // Metrics of any kind other than the three below are skipped and don't appear in the
            // assessment.
            foreach (QuarinorMetric.QuarinorMetricRow metric in CurrentBlockConfigurationForCCCMetrics.Metrics)
            {
                double value;
                switch (metric.Kind)
                {
                    case MetricKinds.CORRECTNESS:
                        value = correctnessProcessor.GetCorrectness(state);
                        break;
                    case MetricKinds.WORD_COUNT:
                        // The word count is the number of words as read, so an empty text gives 0.
                        value = words.Length;
                        break;
                    case MetricKinds.UNKNOWN_WORDS:
                        value = CountUnknownWords(terms, words);
                        break;
                    default:
                        continue;
                }
                // The metric's value selects its range; a value that falls in no range gets
                // quality id 0.
                QuarinorMetricRange.QuarinorMetricRangeRow range = CurrentBlockConfigurationForCCCMetrics.GetMetricRangeRowByAbsoluteValueAndMetricPerTypeId(value, metric.id);
                metrics.Add(new AuthoringMetric
                {
                    MetricCode = metric.id,
                    MetricName = metric.Name,
                    AbsoluteValue = value,
                    QualityId = range?.QualityId ?? 0,
                    Summary = metric.NullableDescription
                });
            }
            return new QualityAssessment(metrics.ToArray());
        }

        /// <summary>
        /// Words not covered by a term, reading the text from the left and taking at each word the
        /// longest term (of one or more words) that begins there.
        /// </summary>
        private static int CountUnknownWords(TermGroups terms, string[] words)
        {
            // Example with the terms "user" and "user interface" and MaxWordsInATerm 2: for "user
            // interface foo", "user interface" is a term and two words are skipped, then "foo" has
            // no term, giving 1.
            int unknown = 0;
            int word = 0;
            while (word < words.Length)
            {
                // The window starts at the longest term length but never runs past the end of the
                // text.
                int length = Math.Min(terms.MaxWordsInATerm, words.Length - word);
                while (length > 0 && terms.GetTerms(String.Join(" ", words, word, length)).Count == 0)
                {
                    length--;
                }
                if (length == 0)
                {
                    unknown++;
                    word++;
                }
                else
                {
                    word += length;
                }
            }
            return unknown;
        }

        private List<PatternMatch> Follow(CAKEEngine engine, TermGroups terms, string text, AuthoringPatternGroup patternGroup, AuthoringPattern pattern,
            out string[] words, out int patternsFollowed)
        {
            IEnumerable<Pattern> candidates;
            // A chosen pattern takes precedence over its group; a group code below 0 falls back to
            // all indexable patterns, and an unknown code gives none.
            if (pattern?.Pattern != null)
            {
                candidates = new[] { pattern.Pattern };
            }
            else if (patternGroup != null && patternGroup.Code >= 0)
            {
                candidates = engine.Pattern_Groups.TryGetValue(patternGroup.Code, out Pattern_Group group) ? group.Patterns().Keys : new List<Pattern>();
            }
            else
            {
                candidates = IndexablePatterns(engine);
            }
            words = PatternMatcher.Words(text);
            PatternMatcher matcher = new PatternMatcher(terms);
            List<PatternMatch> matches = new List<PatternMatch>();
            patternsFollowed = 0;
            // An empty text follows no pattern, so patternsFollowed stays 0 and there are no
            // matches.
            if (words.Length > 0)
            {
                foreach (Pattern candidate in candidates)
                {
                    patternsFollowed++;
                    PatternMatch match = matcher.Match(candidate, words);
                    if (match != null)
                    {
                        matches.Add(match);
                    }
                }
            }
            return matches;
        }

        private static MatchingState StateOf(string[] words, List<PatternMatch> matches)
        {
            // An empty text is NoSent whatever matched, and one whole match outranks any partial
            // ones.
            if (words.Length == 0)
            {
                return MatchingState.NoSent;
            }
            if (matches.Any(m => m.Complete))
            {
                return MatchingState.Matched;
            }
            return matches.Count > 0 ? MatchingState.PartiallyMatched : MatchingState.UNRECOGNIZED;
        }

        private static IEnumerable<Pattern> IndexablePatterns(CAKEEngine engine)
        {
            // Only indexable patterns are candidates, ordered by internal code.
            return engine.Patterns.Values.Where(p => p.Indexable).OrderBy(p => p.InternalCode);
        }

        /// <summary>
        /// The term groups of an indexer's engine, made once per indexer.
        /// </summary>
        private TermGroups GetTerms(Indexer indexer)
        {
            // Rebuilt only when there is none yet or a different indexer object is passed,
            // compared by reference.
            if (_terms == null || !ReferenceEquals(_termsIndexer, indexer))
            {
                _terms = new TermGroups(indexer);
                _termsIndexer = indexer;
            }
            return _terms;
        }
    }
}
