using System;
using System.Collections.Generic;
using System.Linq;
using Cake.Engine;
using Cake.Indexer.HPIA;

namespace Cake.Indexer.PatternsTree
{
    /// <summary>
    /// The primary part of the patterns tree: its state, the build of the tree from the engine's
    /// patterns, and the entry that matches an input phrase against every pattern of the tree.
    /// PatternsTree.cs (complex patterns, weights), PatternsTree.PatternWalk.cs (the walk of one pattern)
    /// and PatternsTree.SlotRestrictions.cs (the slot restrictions) are the other pieces.
    /// </summary>
    public partial class PatternsTree
    {
        /// <summary>
        /// Sub-patterns nested deeper than this are taken as a loop.
        /// </summary>
        public const int cMaxAcceptedLevelsOfSubPatterns = 50;

        /// <summary>
        /// The block by which the key arrays of the complex patterns grow.
        /// </summary>
        private const int ArrayDimension = 10;

        #region State

        internal CAKEEngine LocalEngine;

        internal IndexerConfiguration IndexerConfigurationEmulation;

        /// <summary>
        /// Every pattern of the tree (including the sub-patterns of the loaded ones), by code.
        /// </summary>
        public Dictionary<int, PatternNode> Patterns { get; private set; }

        /// <summary>
        /// The patterns the tree was built with, and their weights: the patterns a phrase is matched against.
        /// </summary>
        public SortedList<Pattern, int> TreeBuildingPatterns { get; private set; }

        internal List<InputInfo> InputPhrase;

        internal SLOTNode LastValidSLOT;

        internal bool ActiveWildCard;

        internal int LastValidPositionInPhrase;

        internal readonly Stack<SubPatternInfo> SubPatternsStack = new Stack<SubPatternInfo>();

        internal readonly Stack<SLOTNode> LastValidSLOTStack = new Stack<SLOTNode>();

        internal readonly Stack<SLOTNodeAndInputInfo> ValidSLOTsStack = new Stack<SLOTNodeAndInputInfo>();

        internal readonly object SubPatternInfoLock = new object();

        internal readonly object LastValidSLOTStackLock = new object();

        internal readonly object ValidSLOTsStackLock = new object();

        private readonly object AntiLoopLock = new object();

        private int AntiOverflow;

        internal ValidLastNodeInfo ValidLastNodeInfo;

        private readonly List<ValidLastNodeInfo> AllValidSLOTNodesForLastPosition = new List<ValidLastNodeInfo>();

        /// <summary>
        /// The phrase position the current top-level attempt started at.
        /// </summary>
        private int CurrentStartPosition;

        /// <summary>
        /// In authoring mode a pattern is followed to the end of the phrase even when it cannot be
        /// fulfilled, so that the partial progress is reported.
        /// </summary>
        public bool WorkAsAuthoring { get; set; }

        public HashSet<SLOTNode> SlotNodesModifiedDuringIndexingDebug { get; private set; }

        private Dictionary<int, HashSet<string>> CP_ComplexPatternsSearchStructures;

        private Dictionary<int, HashSet<int>> CP_ComplexPatternsContentAsSimplePatterns;

        private Dictionary<int, List<Pattern_SLOT>> CP_LastPattern_SLOTForComplexPattern;

        private readonly Dictionary<int, int> MaxPattern_WeightInAllSelectedGroups = new Dictionary<int, int>();

        /// <summary>
        /// For each word type code, the codes of the type and all its descendants.
        /// </summary>
        internal readonly Dictionary<int, HashSet<int>> SubTermTags = new Dictionary<int, HashSet<int>>();

        /// <summary>
        /// For each semantic item code, the codes of the item and all its descendants.
        /// </summary>
        internal readonly Dictionary<int, HashSet<int>> SubSemantics = new Dictionary<int, HashSet<int>>();

        internal readonly HashSet<int> RootTermTags = new HashSet<int>();

        internal RelationshipsGenerator RelationshipsGenerator;

        internal METAPROPERTIESGenerator METAPROPERTIESGenerator;

        /// <summary>
        /// The user formalizations, by pattern code (0: the one that runs for every pattern).
        /// </summary>
        internal readonly Dictionary<int, IO_Extension> Extension_At_Pattern_Level = new Dictionary<int, IO_Extension>();

        /// <summary>
        /// For each pattern code, the codes of all its sub-patterns at any depth.
        /// </summary>
        internal readonly Dictionary<int, HashSet<int>> AllSubPatternsOfAPattern = new Dictionary<int, HashSet<int>>();

        /// <summary>
        /// For each used weight, the codes of the patterns that have it.
        /// </summary>
        internal readonly Dictionary<int, HashSet<int>> AllSubPatternsOfAPatternByWeight = new Dictionary<int, HashSet<int>>();

        private DateTime lastModificationDateOfAnyTreeBuildingPattern;

        private HPIA_Final HPIA;

        #endregion

        public PatternsTree(CAKEEngine Engine, IndexerConfiguration IndexerConfiguration)
        {
            if (Engine == null)
            {
                throw new ArgumentNullException("Engine");
            }
            this.LocalEngine = Engine;
            this.IndexerConfigurationEmulation = IndexerConfiguration ?? new IndexerConfiguration(Engine);
            this.Patterns = new Dictionary<int, PatternNode>();
            this.TreeBuildingPatterns = new SortedList<Pattern, int>();
        }

        public CAKEEngine Engine
        {
            get { return LocalEngine; }
        }

        public IndexerConfiguration IndexerConfiguration
        {
            get { return IndexerConfigurationEmulation; }
        }

        public DateTime LastModificationDateOfAnyTreeBuildingPattern
        {
            get { return lastModificationDateOfAnyTreeBuildingPattern; }
        }

        #region Tree build

        public void BuildTreeWithAllIndexablePatterns()
        {
            BuildTree(GetAllIndexablePatterns(LocalEngine));
        }

        public void BuildTree(List<Pattern> PatternsToLoad)
        {
            BuildTree(GetAllIndexablePatternsByPatterns(PatternsToLoad));
        }

        public void BuildTree(List<Pattern_Group> PatternGroups)
        {
            MaxPattern_WeightInAllSelectedGroups.Clear();
            AssignPatternWeightForPatternGroups(PatternGroups);
            BuildTree(GetAllIndexablePatternsByPatternGroups(PatternGroups));
        }

        /// <summary>
        /// Builds the tree with the given patterns (and their sub-patterns), and the structures the
        /// matching and the generators need.
        /// </summary>
        public void BuildTree(SortedList<Pattern, int> PatternsToLoad)
        {
            Patterns.Clear();
            TreeBuildingPatterns = PatternsToLoad ?? new SortedList<Pattern, int>();
            CP_ComplexPatternsSearchStructures = null;
            CP_ComplexPatternsContentAsSimplePatterns = null;
            CP_LastPattern_SLOTForComplexPattern = null;

            BuildPreAdditionalInfo();

            foreach (Pattern pattern in TreeBuildingPatterns.Keys)
            {
                BuildPattern(pattern);
            }

            foreach (PatternNode node in Patterns.Values)
            {
                if (node.AllSLOTNodes.Any(n => n.Pattern_SLOT.PatternRestriction != null))
                {
                    CP_BuildComplexPatternsSearchStructure(node);
                }
            }

            UpdatePatternsUsedToBuildTheTree(TreeBuildingPatterns);
            BuildPostAdditionalInfo();

            HPIA = null;
            if (IndexerConfigurationEmulation.UseHPIA && TreeBuildingPatterns.Count > 0)
            {
                HPIA = new HPIA_Final();
                HPIA.LoadPatternsStructure_TestByWeightASC(TreeBuildingPatterns.Keys.OrderBy(p => GetWeightUsed(p)).ToList(), this, LocalEngine);
            }
        }

        /// <summary>
        /// Adds the node of the pattern and, recursively, of its sub-patterns. Returns the patterns
        /// added (empty when the pattern was already in the tree).
        /// </summary>
        private HashSet<Pattern> BuildPattern(Pattern Pattern, out PatternNode PatternNodeForPattern)
        {
            HashSet<Pattern> result = new HashSet<Pattern>();
            PatternNodeForPattern = null;
            if (Pattern == null)
            {
                return result;
            }
            if (Patterns.TryGetValue(Pattern.InternalCode, out PatternNodeForPattern))
            {
                return result;
            }

            PatternNodeForPattern = new PatternNode(Pattern);
            Patterns.Add(Pattern.InternalCode, PatternNodeForPattern);
            result.Add(Pattern);

            foreach (Pattern_SLOT slot in Pattern.Pattern_SLOTs)
            {
                if (slot.PatternRestriction != null)
                {
                    PatternNode subPatternNode;
                    result.UnionWith(BuildPattern(slot.PatternRestriction, out subPatternNode));
                }
            }
            return result;
        }

        private static DateTime GetLastModificationDateOfAnyTreeBuildingPattern(SortedList<Pattern, int> loadedPatterns)
        {
            DateTime result = DateTime.MinValue;
            if (loadedPatterns != null)
            {
                foreach (Pattern pattern in loadedPatterns.Keys)
                {
                    if (pattern.LastModificationDate > result)
                    {
                        result = pattern.LastModificationDate;
                    }
                }
            }
            return result;
        }

        private void LoadAllSubTermTags()
        {
            SubTermTags.Clear();
            foreach (Term_Tag tag in LocalEngine.Term_Tags.Values)
            {
                foreach (Term_Tag other in LocalEngine.Term_Tags.Values)
                {
                    if (other.IsTerm_TagWithinMyAncestors(tag))
                    {
                        HashSet<int> descendants;
                        if (!SubTermTags.TryGetValue(tag.InternalCode, out descendants))
                        {
                            descendants = new HashSet<int>();
                            SubTermTags.Add(tag.InternalCode, descendants);
                        }
                        descendants.Add(other.InternalCode);
                    }
                }
            }
        }

        private void LoadAllSubSemantics()
        {
            SubSemantics.Clear();
            foreach (SemanticItem item in LocalEngine.Semantics.Values)
            {
                foreach (SemanticItem other in LocalEngine.Semantics.Values)
                {
                    if (other.IsSemanticItemWithinMyAncestors(item))
                    {
                        HashSet<int> descendants;
                        if (!SubSemantics.TryGetValue(item.InternalCode, out descendants))
                        {
                            descendants = new HashSet<int>();
                            SubSemantics.Add(item.InternalCode, descendants);
                        }
                        descendants.Add(other.InternalCode);
                    }
                }
            }
        }

        private void LoadAllRootTermTags()
        {
            RootTermTags.Clear();
            foreach (Term_Tag tag in LocalEngine.RootTerm_Tags().Values)
            {
                RootTermTags.Add(tag.InternalCode);
            }
        }

        /// <summary>
        /// The user formalizations: the one of the configuration runs for every pattern (key 0),
        /// and each pattern may have its own.
        /// </summary>
        private void BuildExtensionStructures()
        {
            foreach (IO_Extension extension in Extension_At_Pattern_Level.Values)
            {
                extension.Dispose();
            }
            Extension_At_Pattern_Level.Clear();

            if (IndexerConfigurationEmulation.Formalization != null)
            {
                Extension_At_Pattern_Level.Add(0, new IO_Extension(LocalEngine, this, IndexerConfigurationEmulation, IndexerConfigurationEmulation.Formalization));
            }
            foreach (PatternNode node in Patterns.Values)
            {
                if (node.Pattern.Formalization != null)
                {
                    Extension_At_Pattern_Level.Add(node.Pattern.InternalCode, new IO_Extension(LocalEngine, this, IndexerConfigurationEmulation, node.Pattern.Formalization));
                }
            }
        }

        private void LoadAllSubPatternsNew()
        {
            foreach (PatternNode node in Patterns.Values)
            {
                HashSet<int> subPatterns = new HashSet<int>();
                CollectSubPatterns(node.Pattern, subPatterns, 0);
                AllSubPatternsOfAPattern[node.Pattern.InternalCode] = subPatterns;

                int weight = GetWeightUsed(node.Pattern);
                HashSet<int> byWeight;
                if (!AllSubPatternsOfAPatternByWeight.TryGetValue(weight, out byWeight))
                {
                    byWeight = new HashSet<int>();
                    AllSubPatternsOfAPatternByWeight.Add(weight, byWeight);
                }
                byWeight.Add(node.Pattern.InternalCode);
            }
        }

        private static void CollectSubPatterns(Pattern Pattern, HashSet<int> SubPatterns, int Depth)
        {
            if (Depth >= cMaxAcceptedLevelsOfSubPatterns)
            {
                return;
            }
            foreach (Pattern_SLOT slot in Pattern.Pattern_SLOTs)
            {
                if (slot.PatternRestriction != null && SubPatterns.Add(slot.PatternRestriction.InternalCode))
                {
                    CollectSubPatterns(slot.PatternRestriction, SubPatterns, Depth + 1);
                }
            }
        }

        #endregion

        #region Matching a phrase

        /// <summary>
        /// Matches the phrase against every pattern the tree was built with, from every position
        /// of the phrase. The result holds the phrase and, by used weight, every occurrence found
        /// (of the patterns and of their sub-patterns).
        /// </summary>
        public AuthoringInfo MatchPhrase(List<InputInfo> Phrase)
        {
            AuthoringInfo result = NewAuthoringInfo(Phrase, 0);
            if (Phrase == null || Phrase.Count == 0)
            {
                return result;
            }

            List<Pattern> patternsToTry = TreeBuildingPatterns.Keys.OrderByDescending(p => GetWeightUsed(p)).ToList();
            for (int start = 0; start < Phrase.Count; start++)
            {
                HashSet<int> hpiaCandidates = null;
                if (HPIA != null)
                {
                    hpiaCandidates = HPIA.HPIA_IndexText(Phrase.Skip(start).Select(t => t.GetTermTag() ?? LocalEngine.Unclassified_NounType).ToList());
                }

                foreach (Pattern pattern in patternsToTry)
                {
                    if (hpiaCandidates != null && !hpiaCandidates.Contains(pattern.InternalCode))
                    {
                        continue;
                    }
                    MatchingLog currentMatchingLog = null;
                    MatchingLog finalMatchingLog = null;
                    AuthoringInfo occurrence = MatchPatternAt(Phrase, pattern, start, ref currentMatchingLog, ref finalMatchingLog);
                    if (occurrence != null && occurrence.ThePatternIsFulfilled)
                    {
                        MergeOccurrences(result.ValidPatterns, occurrence.ValidPatterns);
                        result.SubPatternsFired |= occurrence.SubPatternsFired;
                    }
                    else if (occurrence != null)
                    {
                        MergeOccurrences(result.PossibleValidPatterns, occurrence.PossibleValidPatterns);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Matches the phrase against one pattern, from every position, keeping the log of every
        /// restriction checked. isMatch tells whether the pattern was fulfilled somewhere.
        /// </summary>
        public MatchingLog MatchPhraseWithLog(List<InputInfo> Phrase, Pattern Pattern, out bool isMatch)
        {
            isMatch = false;
            MatchingLog currentMatchingLog = new MatchingLog();
            MatchingLog finalMatchingLog = currentMatchingLog;
            if (Phrase == null || Pattern == null)
            {
                return currentMatchingLog;
            }

            PatternNode node;
            BuildPattern(Pattern, out node);
            LoadAllSubPatternsNew();

            for (int start = 0; start < Phrase.Count && !isMatch; start++)
            {
                AuthoringInfo occurrence = MatchPatternAt(Phrase, Pattern, start, ref currentMatchingLog, ref finalMatchingLog);
                isMatch = occurrence != null && occurrence.ThePatternIsFulfilled;
            }
            return currentMatchingLog;
        }

        private AuthoringInfo MatchPatternAt(List<InputInfo> Phrase, Pattern Pattern, int Start, ref MatchingLog currentMatchingLog, ref MatchingLog finalMatchingLog)
        {
            ResetMatchingState(Phrase);
            CurrentStartPosition = Start;

            AuthoringInfo occurrence = null;
            List<SLOTNode> lastLevelValidNodes = null;
            List<SLOTNode> currentValidNodes = null;
            MatchTextToOnePattern(ref lastLevelValidNodes, ref currentValidNodes, false, Start, Start, Pattern, null, ref occurrence, ref currentMatchingLog, ref finalMatchingLog);
            return occurrence;
        }

        private void ResetMatchingState(List<InputInfo> Phrase)
        {
            InputPhrase = Phrase;
            LastValidSLOT = null;
            ActiveWildCard = false;
            LastValidPositionInPhrase = 0;
            ValidLastNodeInfo = null;
            AllValidSLOTNodesForLastPosition.Clear();
            lock (SubPatternInfoLock)
            {
                SubPatternsStack.Clear();
            }
            lock (LastValidSLOTStackLock)
            {
                LastValidSLOTStack.Clear();
            }
            lock (ValidSLOTsStackLock)
            {
                ValidSLOTsStack.Clear();
            }
        }

        private static void MergeOccurrences(Dictionary<int, List<RestrictionInfo>> Target, Dictionary<int, List<RestrictionInfo>> Source)
        {
            if (Source == null)
            {
                return;
            }
            foreach (KeyValuePair<int, List<RestrictionInfo>> weightAndOccurrences in Source)
            {
                foreach (RestrictionInfo occurrence in weightAndOccurrences.Value)
                {
                    AddOccurrence(Target, weightAndOccurrences.Key, occurrence);
                }
            }
        }

        /// <summary>
        /// Adds the occurrence under its weight unless one with the same span is already there.
        /// </summary>
        private static void AddOccurrence(Dictionary<int, List<RestrictionInfo>> Target, int Weight, RestrictionInfo Occurrence)
        {
            List<RestrictionInfo> occurrences;
            if (!Target.TryGetValue(Weight, out occurrences))
            {
                occurrences = new List<RestrictionInfo>();
                Target.Add(Weight, occurrences);
            }
            if (!occurrences.Any(o => o.StartIndex == Occurrence.StartIndex && o.EndIndex == Occurrence.EndIndex))
            {
                occurrences.Add(Occurrence);
            }
        }

        private AuthoringInfo NewAuthoringInfo(List<InputInfo> Phrase, int AbsolutePhraseIndex)
        {
            AuthoringInfo info = new AuthoringInfo();
            info.InputPhrase = Phrase;
            info.InputPhraseIndex = AbsolutePhraseIndex;
            info.PossibleValidPatterns = new Dictionary<int, List<RestrictionInfo>>();
            info.ValidPatterns = new Dictionary<int, List<RestrictionInfo>>();
            info.ValidComplexPatterns = new Dictionary<int, Tuple<List<RestrictionInfo>, Dictionary<int, List<AuthoringInfo>>>>();
            if (Phrase != null)
            {
                info.OriginalPhraseText = string.Join(" ", Phrase.Select(t => t.OriginalInputText).ToArray());
            }
            return info;
        }

        /// <summary>
        /// The result of one walk of a pattern: its span and flags, and, when it is fulfilled, its
        /// occurrence and the occurrences of the sub-patterns matched inside it (each with a copy
        /// of the valid slots stack).
        /// </summary>
        private AuthoringInfo FillAuthoringInfo(
            SLOTNode LastValidSLOTNode,
            SLOTNode ValidSLOTNode,
            int AbsolutePhraseIndex,
            Pattern PatternToFollow,
            int StartIndex,
            int EndIndex,
            bool ThePatternFinished,
            bool ThePhraseFinished,
            bool ThePatternStarts,
            bool ThePatternIsFulfilled,
            bool IncompleteSubPatternInLastValidPosition,
            ref AuthoringInfo AuthoringInfoToUse)
        {
            AuthoringInfo info = NewAuthoringInfo(InputPhrase, AbsolutePhraseIndex);
            info.StartIndex = StartIndex;
            info.EndIndex = EndIndex;
            info.ThePatternFinished = ThePatternFinished;
            info.ThePhraseFinished = ThePhraseFinished;
            info.ThePatternStarts = ThePatternStarts;
            info.ThePatternIsFulfilled = ThePatternIsFulfilled;
            info.IncompleteSubPatternInLastValidPosition = IncompleteSubPatternInLastValidPosition;
            info.ValidPath = BuildValidPathText(ValidSLOTNode);

            Stack<SLOTNodeAndInputInfo> stackClone;
            lock (ValidSLOTsStackLock)
            {
                stackClone = new Stack<SLOTNodeAndInputInfo>(ValidSLOTsStack.Reverse());
            }

            RestrictionInfo occurrence = new RestrictionInfo(PatternToFollow, GetWeightUsed(PatternToFollow), StartIndex, EndIndex, InputPhrase, stackClone);
            if (ThePatternIsFulfilled)
            {
                AddOccurrence(info.ValidPatterns, occurrence.UsedWeight, occurrence);

                // The sub-patterns matched inside this one are the entries above its own on the stack.
                List<SubPatternInfo> entries;
                lock (SubPatternInfoLock)
                {
                    entries = SubPatternsStack.Reverse().ToList();
                }
                int own = entries.FindLastIndex(e => e.PatternNode.Pattern == PatternToFollow && !e.Matched);
                for (int i = own + 1; i < entries.Count; i++)
                {
                    if (entries[i].Matched)
                    {
                        Pattern subPattern = entries[i].PatternNode.Pattern;
                        info.SubPatternsFired = true;
                        AddOccurrence(info.ValidPatterns, GetWeightUsed(subPattern), new RestrictionInfo(subPattern, GetWeightUsed(subPattern), entries[i].StartIndex, entries[i].EndIndex, InputPhrase, stackClone));
                    }
                }
            }
            else
            {
                AddOccurrence(info.PossibleValidPatterns, occurrence.UsedWeight, occurrence);
            }

            if (WorkAsAuthoring && ValidSLOTNode != null && ValidSLOTNode.NextNodes.Count > 0)
            {
                info.PossibleNextNodes = ValidSLOTNode.NextNodes.Select(n => new TraverseNodeInfo(n)).ToList();
            }

            if (AuthoringInfoToUse != null && AuthoringInfoToUse != info)
            {
                AuthoringInfoToUse.Dispose(false);
            }
            return info;
        }

        private SubPatternInfo FillSubPatternInfo(PatternNode subpatternNode, SLOTNode sLOTNodeThatLaunchesSubPattern)
        {
            return new SubPatternInfo(subpatternNode, sLOTNodeThatLaunchesSubPattern);
        }

        /// <summary>
        /// Keeps the given entry when it is on the stack; otherwise finds the last entry pushed for
        /// the pattern (null when there is none).
        /// </summary>
        private void FindPatternInStack(Pattern ThePattern, ref SubPatternInfo subPatternInfo)
        {
            lock (SubPatternInfoLock)
            {
                if (subPatternInfo != null && SubPatternsStack.Contains(subPatternInfo))
                {
                    return;
                }
                subPatternInfo = SubPatternsStack.FirstOrDefault(e => e.PatternNode.Pattern == ThePattern);
            }
        }

        private void InsertValidSubPatternsInHashSet(AuthoringInfo SubPatternAuthoringInfo, ref HashSet<Pattern> AccumulatedValidSubPatterns)
        {
            if (SubPatternAuthoringInfo == null || SubPatternAuthoringInfo.ValidPatterns == null)
            {
                return;
            }
            if (AccumulatedValidSubPatterns == null)
            {
                AccumulatedValidSubPatterns = new HashSet<Pattern>();
            }
            foreach (List<RestrictionInfo> occurrences in SubPatternAuthoringInfo.ValidPatterns.Values)
            {
                foreach (RestrictionInfo occurrence in occurrences)
                {
                    AccumulatedValidSubPatterns.Add(occurrence.PatternFulfilled);
                }
            }
        }

        /// <summary>
        /// The texts of the tokens from the first to the second position, joined by spaces.
        /// </summary>
        private string CreateAPhraseFromInputInfo(int pPosictionInPhrase1, int pPosictionInPhrase2)
        {
            List<string> texts = new List<string>();
            for (int i = Math.Max(0, pPosictionInPhrase1); i <= pPosictionInPhrase2 && i < InputPhrase.Count; i++)
            {
                texts.Add(InputPhrase[i].InputText);
            }
            return string.Join(" ", texts.ToArray());
        }

        private void ResetAccumulatedStringsInInputPhrase()
        {
            if (InputPhrase != null)
            {
                foreach (InputInfo token in InputPhrase)
                {
                    token.AccumulatedTextForWildCard = null;
                }
            }
        }

        private void CopyStateForMultipleNodesSearch(int NewPhraseIndex, AuthoringInfo IndexInfoInCaseOfSubPattern, ref int newIndexInPhrase, ref AuthoringInfo outInfoInCaseOfSubPattern, ref TreeStateInfo treeStateFirstNode)
        {
            newIndexInPhrase = NewPhraseIndex;
            outInfoInCaseOfSubPattern = IndexInfoInCaseOfSubPattern;
            if (treeStateFirstNode != null)
            {
                treeStateFirstNode.Dispose();
            }
            treeStateFirstNode = new TreeStateInfo(this, SubPatternsStack.Count, LastValidSLOTStack.Count, ValidSLOTsStack.Count, LastValidPositionInPhrase);
        }

        private void RevertStateForMultipleNodesSearch(int newIndexInPhrase, AuthoringInfo outInfoInCaseOfSubPattern, ref int NewPhraseIndex, ref AuthoringInfo IndexInfoInCaseOfSubPattern, TreeStateInfo treeStateFirstNode)
        {
            NewPhraseIndex = newIndexInPhrase;
            IndexInfoInCaseOfSubPattern = outInfoInCaseOfSubPattern;
            if (treeStateFirstNode != null)
            {
                treeStateFirstNode.RevertTreeStateFullMode();
            }
        }

        private ValidLastNodeInfo FillValidLastNodeInfo(SLOTNode validSLOTNode, Stack<SubPatternInfo> subPatternsStack, string ValidPath, int InputInInfo)
        {
            ValidLastNodeInfo result = new ValidLastNodeInfo();
            result.ValidSLOTNode = validSLOTNode;
            result.StartIndex = CurrentStartPosition;
            result.EndIndex = InputInInfo;
            result.ValidPath = ValidPath;
            return result;
        }

        /// <summary>
        /// The slots matched so far and the given one, as "slot > slot > slot".
        /// </summary>
        private string BuildValidPathText(SLOTNode Node)
        {
            List<string> path;
            lock (ValidSLOTsStackLock)
            {
                path = ValidSLOTsStack.Reverse().Select(e => e.SLOTNode.ToString()).ToList();
            }
            if (Node != null && (path.Count == 0 || path[path.Count - 1] != Node.ToString()))
            {
                path.Add(Node.ToString());
            }
            return string.Join(" > ", path.ToArray());
        }

        /// <summary>
        /// True when the input word type is the restriction or one of its descendants; an
        /// unclassified input passes when the slot accepts unclassified words.
        /// </summary>
        private bool AreSuperAndSubTerm_Tags(Term_Tag Term_TagRestriction, Term_Tag UserInput, bool Accept_Unclassified)
        {
            if (Term_TagRestriction == null || UserInput == null)
            {
                return false;
            }
            if (Accept_Unclassified && UserInput.InternalCode == LocalEngine.Unclassified_NounType.InternalCode)
            {
                return true;
            }
            HashSet<int> descendants;
            if (SubTermTags.TryGetValue(Term_TagRestriction.InternalCode, out descendants))
            {
                return descendants.Contains(UserInput.InternalCode);
            }
            return UserInput.IsTerm_TagWithinMyAncestors(Term_TagRestriction);
        }

        /// <summary>
        /// True when the input semantic item is the restriction or one of its descendants.
        /// </summary>
        private bool AreSuperAndSubSemantics(SemanticItem Restriction, SemanticItem UserInput)
        {
            if (Restriction == null || UserInput == null)
            {
                return false;
            }
            HashSet<int> descendants;
            if (SubSemantics.TryGetValue(Restriction.InternalCode, out descendants))
            {
                return descendants.Contains(UserInput.InternalCode);
            }
            return UserInput.IsSemanticItemWithinMyAncestors(Restriction);
        }

        /// <summary>
        /// True when a slot that launched one of the patterns being matched excludes the term.
        /// </summary>
        private bool Term_Included_In_SuperPattern_SLOT_ExcludedTerms(Term Term, Pattern Pattern)
        {
            lock (SubPatternInfoLock)
            {
                foreach (SubPatternInfo entry in SubPatternsStack)
                {
                    if (entry.SLOTNodeThatLaunchesSubPattern != null && entry.SLOTNodeThatLaunchesSubPattern.Pattern_SLOT.TermIncludedInExcludedTerms(Term))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        #endregion

        public void Dispose()
        {
            foreach (IO_Extension extension in Extension_At_Pattern_Level.Values)
            {
                extension.Dispose();
            }
            Extension_At_Pattern_Level.Clear();
            Patterns.Clear();
            ResetMatchingState(null);
        }
    }
}
