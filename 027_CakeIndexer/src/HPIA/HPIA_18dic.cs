/*
 * Builds a level-by-level index of word tags from a tree of patterns, then matches a sequence of
 * word tags against it. Loading walks each enabled pattern's SLOTs in list order and turns every
 * plain SLOT into a link from a node on one level to a node on the next. Each node stands for one
 * root tag at one word position and records, per pattern, its parent nodes, its leaf and optional
 * flags and the SLOTs it came from. A SLOT restricted by another pattern is filled by copying that
 * pattern's nodes, already in the index, beneath the current node, so sub-patterns must be loaded
 * before the patterns that use them. HPIA_IndexText and ExistPath_18dic then walk the index one
 * word per level, using CheckCorrectPath to keep only the SLOT sequences the pattern tree allows,
 * with a wildcard node checked beside each word's own tag node.
 */
using Cake.Engine;
using Cake.Indexer.PatternsTree.HPIA;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace Cake.Indexer.HPIA
{
    /// <summary>
    /// Keeps the index and all lookup tables as instance state, so one instance holds one loaded
    /// index at a time. A new load clears and refills the same level map object that earlier loads
    /// returned, so a caller still holding an earlier result sees it change.
    /// </summary>
    public class HPIA_18dic
    {
        /// <summary>
        /// Pattern tree of the last load; GetLeafFirstSLOTSFromPatternRestriction_Recursive looks
        /// up sub-patterns in it by InternalCode.
        /// </summary>
        PatternsTree.PatternsTree _tree;

        /// <summary>
        /// Engine of the last load. TermTagForWildcardFromEngine reads it, so it must be set before
        /// the wildcard tag is first needed.
        /// </summary>
        CAKEEngine _engine;

        /// <summary>
        /// Counts each plain SLOT visit during loading; a SLOT reached from several parents is
        /// counted once per visit.
        /// </summary>
        public double Debug_NumberOfTraversedFinalNodes;
        readonly private CakeDictionary<string, PatternHPIA> HPIAPatternStructure = new CakeDictionary<string, PatternHPIA>(false);

        readonly private CakeDictionary<string, PatternHPIA> TemporalPatternsStructureWithMaxKeys = new CakeDictionary<string, PatternHPIA>(false);

        /// <summary>
        /// Depth cap for the tree. Every traversal stops creating children once a node's level
        /// reaches MaxAcceptedDepth - 1, so levels run from 0 to 99 at most.
        /// </summary>
        private const int MaxAcceptedDepth = 100;

        /// <summary>
        /// Tags of the terms of each semantic cluster, keyed by the cluster's InternalCode. Both
        /// cluster overloads fill and read it, and CleanStructures does not clear it, so entries
        /// last for the life of the instance.
        /// </summary>
        readonly Dictionary<int, HashSet<Term_Tag>> TermTagsForCluster_Cache = new Dictionary<int, HashSet<Term_Tag>>();

        readonly Dictionary<int, List<string>> SubpatternCache2 = new Dictionary<int, List<string>>();

        readonly List<string> PathsForSubpattern_Global2 = new List<string>();

        /// <summary>
        /// One entry per traversed pattern: the text "(code) description" paired with the elapsed
        /// time of that pattern's traversal.
        /// </summary>
        readonly List<KeyValuePair<string, string>> Debug_ElapsedForAllSuperPatterns = new List<KeyValuePair<string, string>>();

        public Dictionary<int, HashSet<int>> Debug_TraversedFinalSlots = new Dictionary<int, HashSet<int>>();

        /// <summary>
        /// Internal code given to the wildcard Term_Tag. It is added to the root tags as an extra
        /// level-0 entry and is looked up beside the word's root tag by HPIA_ProcessLevel and
        /// ExistPath_18dic.
        /// </summary>
        private const int WILDCARD_NODE_CODE = 9090;

        /// <summary>
        /// The index: tree level (word position, from 0) mapped to a map from root tag InternalCode
        /// to the single node for that tag at that level. Nodes are shared by all patterns, and
        /// each keeps a per-pattern entry in Patterns3Dec. Level 0 holds a node for every root tag;
        /// deeper levels hold only the nodes some pattern reached.
        /// </summary>
        readonly Dictionary<int, Dictionary<int, TermTagNode>> TermTagsTree_18dic = new Dictionary<int, Dictionary<int, TermTagNode>>();

        /// <summary>
        /// Root tags by InternalCode, including the wildcard entry. Sub-pattern copying turns a
        /// node's TermTagId back into its Term_Tag through this map, and its Count is passed to
        /// every new TermTagNode.
        /// </summary>
        CakeIntegerDictionary<Term_Tag> RootTermTags_18dic = new CakeIntegerDictionary<Term_Tag>(false);

        /// <summary>
        /// One lowercase letter per root tag, with the reverse map below, filled by
        /// MapRootTermTagsToCharStructure_18dic and read by the GenerateTermTagCode_WeightASC_3dic
        /// overloads.
        /// </summary>
        readonly Dictionary<Term_Tag, char> RootTerm_Tag2Char_18dic = new Dictionary<Term_Tag, char>();
        readonly Dictionary<char, Term_Tag> Char2RootTerm_Tag_18dic = new Dictionary<char, Term_Tag>();

        /// <summary>
        /// timer spans the whole load and, since Start does not reset a Stopwatch, adds up over
        /// repeated loads; patternTimer_18dic is restarted for each pattern and feeds
        /// Debug_ElapsedForAllSuperPatterns.
        /// </summary>
        readonly Stopwatch timer = new Stopwatch();
        readonly Stopwatch patternTimer_18dic = new Stopwatch();

        /// <summary>
        /// Backing field of TermTagForWildcardFromEngine; filled on first use and kept afterwards,
        /// including across later loads.
        /// </summary>
        Term_Tag _termTagForWildcardFromEngine;

        /// <summary>
        /// Codes the GenerateTermTagCode_WeightASC_3dic overloads return instead of a letter: '#'
        /// for a null restriction, '&amp;' for a root tag with no letter, '$' for a cluster with no
        /// terms.
        /// </summary>
        const char DefaultTermTagCodeReturnValue = '#';
        const char NoRootTermTagFound = '&';
        const char NoTermsForSemanticCluster = '$';

        /// <summary>
        /// Empties the pattern and sub-pattern scratch structures at the start of each load. The
        /// index itself is cleared later, in BuildRootTermTagStructure_18dic, and the cluster cache
        /// is kept.
        /// </summary>
        private void CleanStructures()
        {
            HPIAPatternStructure.Clear();
            TemporalPatternsStructureWithMaxKeys.Clear();

            if (SubpatternCache2 != null) { SubpatternCache2.Clear(); }
            if (PathsForSubpattern_Global2 != null) { PathsForSubpattern_Global2.Clear(); }
        }

        /// <summary>
        /// Gives each root tag from the engine a letter, starting at (char)97, 'a', and counting
        /// up. The count check rejects an empty set and more than 25 tags (endChar - initChar), so
        /// letters stay within 'a' to 'y'. Example: three tags get 'a', 'b' and 'c' in the order
        /// the engine's dictionary enumerates them. A tag or letter already mapped keeps its first
        /// mapping, but the counter still moves on.
        /// </summary>
        private void MapRootTermTagsToCharStructure_18dic(CAKEEngine engine)
        {
            if (engine == null) { throw new ApplicationException("Engine cannot be null"); }

            int initChar = 97;
            int endChar = 122;

            var rootTermTagsFromEngine = engine.RootTerm_Tags();

            if (rootTermTagsFromEngine == null || rootTermTagsFromEngine.Count == 0 || rootTermTagsFromEngine.Count > endChar - initChar) { throw new ApplicationException("Not valid Term_Tag configuration"); }

            int counter = initChar;

            foreach (var rootTermTag in rootTermTagsFromEngine.Values)
            {
                if (!RootTerm_Tag2Char_18dic.ContainsKey(rootTermTag)) 
                {
                    RootTerm_Tag2Char_18dic.Add(rootTermTag, (char)counter); 
                }

                if (!Char2RootTerm_Tag_18dic.ContainsKey((char)counter))
                {
                    Char2RootTerm_Tag_18dic.Add((char)counter, rootTermTag);
                }

                counter++;
            }
        }

        /// <summary>
        /// Clears the index and seeds level 0 with one node per root tag, wildcard included.
        /// Because the wildcard is added before the loop, every level-0 node and every later node
        /// is created with a tag count that includes it. Reading TermTagForWildcardFromEngine here
        /// needs _engine, which LoadPatternsStructure_TestByWeightASC_18dic sets before calling
        /// this.
        /// </summary>
        private void BuildRootTermTagStructure_18dic(CAKEEngine engine)
        {
            if (engine == null) { throw new ApplicationException("Engine cannot be null"); }

            if (TermTagsTree_18dic != null) { TermTagsTree_18dic.Clear(); }

            RootTermTags_18dic = engine.RootTerm_Tags();

            if (RootTermTags_18dic == null) { RootTermTags_18dic = new CakeIntegerDictionary<Term_Tag>(false); }

            RootTermTags_18dic.Add(WILDCARD_NODE_CODE, TermTagForWildcardFromEngine);

            Dictionary<int, TermTagNode> dic_level0 = new Dictionary<int, TermTagNode>();

            foreach (var rootTermTag in RootTermTags_18dic.Values)
            {
                dic_level0.Add(rootTermTag.InternalCode, new TermTagNode(0, RootTermTags_18dic.Count, rootTermTag.InternalCode, rootTermTag.Description)); 
            }

            TermTagsTree_18dic.Add(0, dic_level0);            
        }

        /// <summary>
        /// Builds the index from patternsByWeightASC and returns the level map. Patterns are
        /// traversed in list order, and a SLOT restricted by a sub-pattern copies nodes the
        /// sub-pattern already left in the index; if none are there and the depth cap was not hit,
        /// loading throws. Patterns missing from tree.Patterns are skipped. With a null or empty
        /// list nothing is rebuilt and the map is returned as the last load left it.
        /// </summary>
        public Dictionary<int, Dictionary<int, TermTagNode>> LoadPatternsStructure_TestByWeightASC_18dic(List<Pattern> patternsByWeightASC, PatternsTree.PatternsTree tree, CAKEEngine engine)
        {
            _tree = tree;
            _engine = engine;

            CleanStructures();

            if (patternsByWeightASC != null && patternsByWeightASC.Count > 0)
            {
                MapRootTermTagsToCharStructure_18dic(_engine);

                BuildRootTermTagStructure_18dic(_engine);

                timer.Start();

                int counter = 0;

                PatternsTree.PatternNode patternNode;

                Stopwatch timerByPattern = new Stopwatch();

                int testByPattern = 1;


                foreach (Pattern pattern in patternsByWeightASC)
                {
                    if (tree.Patterns.TryGetValue(pattern.InternalCode, out patternNode))
                    {
                        timerByPattern.Restart();

                        TraversePattern_WeightASC_18dic(patternNode);

                        timerByPattern.Stop();

                        testByPattern++;
                    }

                    counter++;
                }

                timer.Stop();
            }

            return TermTagsTree_18dic;
        }

        /// <summary>
        /// Starts a pattern at the root: its first SLOTs are drawn with no parent, so they land on
        /// level 0. Disabled patterns and patterns without first SLOTs add nothing to the index.
        /// </summary>
        private void TraversePattern_WeightASC_18dic(PatternsTree.PatternNode node)
        {
            if (node.Pattern != null && node.Pattern.Enabled && node.FirstSLOTs != null && node.FirstSLOTs.Count > 0)
            {
                // Restarted per pattern so each debug entry holds only that pattern's time.
                patternTimer_18dic.Restart();

                TraverseNodes_WeightASC_18dic(true, node, node.FirstSLOTs, null);

                patternTimer_18dic.Stop();

                Debug_ElapsedForAllSuperPatterns.Add(new KeyValuePair<string, string>(string.Format("({0}) {1}", node.Pattern.InternalCode, node.Pattern.Description), patternTimer_18dic.Elapsed.ToString()));
            }
        }

        private void SetNextNodesForLeafNodes(int superPatternId, HashSet<TermTagNode> SubpatternLeafNodes, HashSet<PatternsTree.SLOTNode> NextNodes)
        {
        }

        /// <summary>
        /// Finds, behind each next SLOT that is a sub-pattern, the plain SLOTs the sub-pattern
        /// opens with, descending through nested sub-patterns, and registers them on slotNode
        /// through AddNextNodeWithoutPatternRestrictions. They are collected first and added after
        /// the loop, so slotNode is not changed while its NextNodes are enumerated. Example: if
        /// slotNode is followed by sub-pattern Q whose first SLOTs are Adj and sub-pattern R, and R
        /// opens with Noun, the Adj and Noun SLOTs are added.
        /// </summary>
        private void TraverseNextNodesAndAppendFirstLeafNextNodes(PatternsTree.SLOTNode slotNode)
        {            
            if (slotNode != null && slotNode.NextNodes != null)
            {
                HashSet<PatternsTree.SLOTNode> firstNodes = null;

                foreach (var nextNode in slotNode.NextNodes)
                {
                    if (nextNode.Pattern_SLOT.PatternRestriction != null)
                    {
                        GetLeafFirstSLOTSFromPatternRestriction_Recursive(nextNode, ref firstNodes);
                    }
                }

                if (firstNodes != null && firstNodes.Count > 0)
                {
                    foreach (var firstNode in firstNodes)
                    {
                        slotNode.AddNextNodeWithoutPatternRestrictions(firstNode);
                    }
                }
            }
        }

        /// <summary>
        /// Walks SLOTs depth-first and writes them into the index for traversingPatternNode's
        /// pattern. A plain SLOT becomes a link one level below ParentTermTagNode (level 0 when it
        /// is null) and the walk goes on from the new node. A sub-pattern SLOT is replaced by a
        /// copy of the sub-pattern's nodes under the parent, and the walk then goes on from each of
        /// the copy's leaf nodes, so the pattern branches out over every way the sub-pattern can
        /// end.
        /// </summary>
        private void TraverseNodes_WeightASC_18dic(bool patternEntryPoint, PatternsTree.PatternNode traversingPatternNode, HashSet<PatternsTree.SLOTNode> nextNodes, TermTagNode ParentTermTagNode)
        {
            if (nextNodes != null && nextNodes.Count > 0)
            {
                foreach (var next in nextNodes)
                {
                    if (next.Pattern_SLOT.PatternRestriction != null)
                    {
                        // Below the cap the sub-pattern is drawn; at the cap this SLOT and
                        // everything after it are skipped without error.
                        if (ParentTermTagNode == null || ParentTermTagNode.Level < MaxAcceptedDepth - 1)
                        {
                            bool isAllSubpatternTravelled = false;

                            // isAllSubpatternTravelled comes back true when the copy stopped at
                            // the depth cap.
                            HashSet<TermTagNode> SubpatternLeafNodes = DrawSubpatternAndGetLeafNodes_18dic_BreadFirst(ParentTermTagNode, next.Pattern_SLOT.PatternRestriction, traversingPatternNode.Pattern.InternalCode, ref isAllSubpatternTravelled, next);

                            if (SubpatternLeafNodes != null && SubpatternLeafNodes.Count > 0)
                            {
                                SetNextNodesForLeafNodes(traversingPatternNode.Pattern.InternalCode, SubpatternLeafNodes, next.NextNodes);

                                if (next.NextNodes != null && next.NextNodes.Count > 0)
                                {
                                    // The SLOTs after the sub-pattern are walked from each leaf of
                                    // the copy.
                                    TraverseSubpatternLeafNodes(traversingPatternNode, next, SubpatternLeafNodes);
                                }
                                else
                                {
                                    // The sub-pattern is the pattern's last SLOT, so wherever the
                                    // sub-pattern ends the super-pattern ends too.
                                    SetSubpatternLeafNodesAsPatternLeafNodes(SubpatternLeafNodes, traversingPatternNode.Pattern.InternalCode);
                                }
                            }
                            else if (!isAllSubpatternTravelled)
                            {
                                throw new ApplicationException("Subpattern must have been traversed previously");
                            }
                        }
                    }
                    else
                    {
                        Debug_NumberOfTraversedFinalNodes++;
                        
                        // Wildcard, tag, cluster and term restrictions all reduce to one root tag;
                        // a SLOT with none of them gets the wildcard.
                        Term_Tag rootTermTagRestriction = GetRootTerm_Tag_3dic(next);

                        if (rootTermTagRestriction == null) { throw new ApplicationException("Root Term_Tag cannot be null"); }


                        // The node ends the pattern when nothing follows, or when every following
                        // SLOT is optional, since the pattern can stop here. Example: for Det
                        // followed only by optional SLOTs the Det node is a leaf, while for Det
                        // followed by a required Noun it is not.
                        bool leafNode = next.NextNodes == null || next.NextNodes.Count == 0;

                        if (!leafNode)
                        {
                            bool noMoreNodesFromPatternRestriction = true;

                            foreach (var nextOfNext in next.NextNodes)
                            {
                                if (!nextOfNext.Pattern_SLOT.Optional_SLOT)
                                {
                                    noMoreNodesFromPatternRestriction = false;
                                    break;
                                }
                            }

                            if (noMoreNodesFromPatternRestriction) { leafNode = noMoreNodesFromPatternRestriction; }
                        }

                        // No cluster map and no sub-pattern SLOT are passed, so a plain SLOT
                        // records only itself in the node's SLOT map.
                        TermTagNode newTermTagNode = CreateLink_18dic(ParentTermTagNode, rootTermTagRestriction, traversingPatternNode.Pattern.InternalCode, next.Pattern_SLOT.IsOptional, leafNode, next, null, null);
                        
                        // A node at level MaxAcceptedDepth - 1 gets no children, which keeps plain
                        // SLOT links within the cap.
                        if (newTermTagNode.Level < MaxAcceptedDepth - 1)
                        {
                            TraverseNodes_WeightASC_18dic(false, traversingPatternNode, next.NextNodes, newTermTagNode);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets the super-pattern's entry on each leaf of a copied sub-pattern as a leaf. Nodes
        /// without an entry for superpatternId are passed over.
        /// </summary>
        private void SetSubpatternLeafNodesAsPatternLeafNodes(HashSet<TermTagNode> subpatternLeafNodes, int superpatternId)
        {
            if (subpatternLeafNodes != null && subpatternLeafNodes.Count > 0)
            {
                PatternPathsStruct ppstruct;

                foreach (var subpatternLeafNode in subpatternLeafNodes)
                {
                    if (subpatternLeafNode.Patterns3Dec.TryGetValue(superpatternId, out ppstruct))
                    {
                        if (!ppstruct.IsLeafNode) { ppstruct.IsLeafNode = true; }
                    }
                }
            }
        }



        /// <summary>
        /// Goes on with the super-pattern's walk from each leaf of a copied sub-pattern, using the
        /// SLOTs that follow the sub-pattern SLOT. Leaves at level MaxAcceptedDepth - 1 are passed
        /// over.
        /// </summary>
        private void TraverseSubpatternLeafNodes(PatternsTree.PatternNode traversingPatternNode, PatternsTree.SLOTNode SLOTNode, HashSet<TermTagNode> SubpatternLeafNodes)
        {
            int numberOfAncestors = 0;


            foreach (var ancestor in SubpatternLeafNodes)
            {
                if (ancestor.Level < MaxAcceptedDepth - 1)
                {
                    TraverseNodes_WeightASC_18dic(false, traversingPatternNode, SLOTNode.NextNodes, ancestor);
                }
                numberOfAncestors++;
            }
        }

        /// <summary>
        /// The wildcard tag, asked from the engine with WILDCARD_NODE_CODE or, if the engine has
        /// none, built locally under the name "Wildcard HPIA". Its InternalCode is set to
        /// WILDCARD_NODE_CODE either way, since level maps key nodes by InternalCode.
        /// </summary>
        private Term_Tag TermTagForWildcardFromEngine
        {
            get
            {
                if (_termTagForWildcardFromEngine == null)
                {
                    _termTagForWildcardFromEngine = _engine.Term_TagFromJC(WILDCARD_NODE_CODE);

                    if (_termTagForWildcardFromEngine == null)
                    {
                        _termTagForWildcardFromEngine = new Term_Tag(_engine, "Wildcard HPIA", null, false, "", 0, 0, 0, 0, 0, false, false, WILDCARD_NODE_CODE, false, 0);
                    }

                    _termTagForWildcardFromEngine.InternalCode = WILDCARD_NODE_CODE;
                }

                return _termTagForWildcardFromEngine;
            }
        }

        /// <summary>
        /// Adds one edge to the index and returns the child node. The child is the single node for
        /// rootTermTag's InternalCode at the level under ParentNode (0 with no parent), made if
        /// missing. Its entry for patternInternalCode is created on first use or else merged:
        /// IsLeafNode and IsOptional are only ever turned on, and ParentNode joins Paths once.
        /// Example: patterns 5 and 7 both starting Det, Noun share the level-0 Det node and the
        /// level-1 Noun node, which holds entries 5 and 7, each with the Det node in Paths.
        /// </summary>
        private TermTagNode CreateLink_18dic(TermTagNode ParentNode, Term_Tag rootTermTag, int patternInternalCode, bool optionalRestriction, bool leafNode, PatternsTree.SLOTNode slotNode, Dictionary<PatternsTree.SLOTNode, HashSet<PatternsTree.SLOTNode>> slotNodes, PatternsTree.SLOTNode subpatternSLOTNode)
        {
            TermTagNode currentTagNode;

            int level = 0;

            if (ParentNode != null)
            {
                level = ParentNode.Level + 1;
            }

            Dictionary<int, TermTagNode> rootTermTagNodesByLevel;

            // A level seen for the first time gets its map and its first node together.
            if (!TermTagsTree_18dic.TryGetValue(level, out rootTermTagNodesByLevel))
            {
                currentTagNode = new TermTagNode(level, RootTermTags_18dic.Count, rootTermTag.InternalCode, rootTermTag.Description);
                
                TermTagsTree_18dic.Add(level, new Dictionary<int, TermTagNode>() { { rootTermTag.InternalCode, currentTagNode } });
            }
            else
            {
                if (!rootTermTagNodesByLevel.TryGetValue(rootTermTag.InternalCode, out currentTagNode))
                {
                    currentTagNode = new TermTagNode(level, RootTermTags_18dic.Count, rootTermTag.InternalCode, rootTermTag.Description);

                    rootTermTagNodesByLevel.Add(rootTermTag.InternalCode, currentTagNode);
                }
            }


            PatternPathsStruct patternPath;

            if (!currentTagNode.Patterns3Dec.TryGetValue(patternInternalCode, out patternPath))
            {
                if (ParentNode != null)
                {
                    patternPath = new PatternPathsStruct(optionalRestriction, leafNode, new HashSet<TermTagNode>() { ParentNode });

                    currentTagNode.Patterns3Dec.Add(patternInternalCode, patternPath);
                }
                else
                {
                    // Level-0 entries have no parent, so they are built with null for Paths; only
                    // deeper entries get a parent set.
                    patternPath = new PatternPathsStruct(optionalRestriction, leafNode, null);

                    currentTagNode.Patterns3Dec.Add(patternInternalCode, patternPath);
                }
            }

            else
            {
                if (leafNode && !patternPath.IsLeafNode)
                {
                    patternPath.IsLeafNode = true;
                }

                if (optionalRestriction && !patternPath.IsOptional)
                {
                    patternPath.IsOptional = true;
                }

                if (ParentNode != null)
                {
                    if (!patternPath.Paths.Contains(ParentNode))
                    {
                        patternPath.Paths.Add(ParentNode);
                    }
                }
            }
                        
            // Only the plain-SLOT path passes slotNode. The SLOT is keyed once, and a later visit
            // keeps the set made on the first.
            if (slotNode != null)
            {
                if (!patternPath.SlotNodes.ContainsKey(slotNode))
                {
                    if (subpatternSLOTNode != null)
                    {
                        patternPath.SlotNodes.Add(slotNode, new HashSet<PatternsTree.SLOTNode>() { subpatternSLOTNode });
                    }
                    else
                    {
                        patternPath.SlotNodes.Add(slotNode, new HashSet<PatternsTree.SLOTNode>());
                    }
                }

                if (slotNode.NextNodes != null && slotNode.NextNodes.Count > 0)
                {
                    TraverseNextNodesAndAppendFirstLeafNextNodes(slotNode);
                }
            }

            // Copies the SLOT mapping from a sub-pattern node into the super-pattern node. The
            // HashSet is cloned, so adding subpatternSLOTNode leaves the sub-pattern's own entry
            // as it was.
            if (slotNodes != null && slotNodes.Count > 0)
            {
                HashSet<PatternsTree.SLOTNode> nextSlotNodes;

                foreach (var expectedSlotNode in slotNodes)
                {
                    // Keys already present keep their set; only SLOTs new to this entry are
                    // copied.
                    if (!patternPath.SlotNodes.ContainsKey(expectedSlotNode.Key))
                    {
                        nextSlotNodes = new HashSet<PatternsTree.SLOTNode>(expectedSlotNode.Value);

                        if (subpatternSLOTNode != null)
                        {
                            nextSlotNodes.Add(subpatternSLOTNode);
                        }

                        patternPath.SlotNodes.Add(expectedSlotNode.Key, nextSlotNodes);
                    }
                }
            }

            return currentTagNode;
        }

        /// <summary>
        /// Collects into firstNodes the plain SLOTs that can open restriction's sub-pattern,
        /// descending into first SLOTs that are themselves sub-patterns. firstNodes is created on
        /// first need and shared by ref across the whole recursion. A sub-pattern missing from
        /// _tree adds nothing.
        /// </summary>
        private void GetLeafFirstSLOTSFromPatternRestriction_Recursive(PatternsTree.SLOTNode restriction, ref HashSet<PatternsTree.SLOTNode> firstNodes)
        {
            if (firstNodes == null) { firstNodes = new HashSet<PatternsTree.SLOTNode>(); }

            PatternsTree.PatternNode subPatternNode;

            if (restriction.Pattern_SLOT.PatternRestriction != null)
            {
                if (_tree.Patterns.TryGetValue(restriction.Pattern_SLOT.PatternRestriction.InternalCode, out subPatternNode))
                {
                    if (subPatternNode.FirstSLOTs != null && subPatternNode.FirstSLOTs.Count > 0)
                    {
                        foreach (var firstSlot in subPatternNode.FirstSLOTs)
                        {
                            if (firstSlot.Pattern_SLOT.PatternRestriction != null)
                            {
                                GetLeafFirstSLOTSFromPatternRestriction_Recursive(firstSlot, ref firstNodes);
                            }
                            else
                            {
                                firstNodes.Add(firstSlot);
                            }
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Copies the sub-pattern, as drawn from level 0 when it was loaded on its own, into the
        /// index below parentNode for superPatternInternalCode, and returns the copy's leaf nodes.
        /// A repetitive pattern (OriginalPatternIfRepetitivePattern &gt; 0) reuses the drawing of
        /// its original. With no parent the copy starts at level 0.
        /// </summary>
        private HashSet<TermTagNode> DrawSubpatternAndGetLeafNodes_18dic_BreadFirst(TermTagNode parentNode, Pattern subPatternRestriction, int superPatternInternalCode, ref bool maxDepthFound, PatternsTree.SLOTNode subpatternSlotNode)
        {
            if (subPatternRestriction == null) { throw new ApplicationException("subPatternRestriction must be fulfilled"); }

            int subpatternId;

            if (subPatternRestriction.OriginalPatternIfRepetitivePattern > 0)
            {
                subpatternId = subPatternRestriction.OriginalPatternIfRepetitivePattern;
            }
            else
            {
                subpatternId = subPatternRestriction.InternalCode;
            }

            HashSet<TermTagNode> leafNodes = new HashSet<TermTagNode>();

            HashSet<TermTagNode> parentNodes = null;

            int level = 0;

            if (parentNode != null)
            {
                parentNodes = new HashSet<TermTagNode>() { parentNode };
                // parentNode.Level counts the levels before the copy; the recursion uses it only
                // for the depth check, since CreateLink_18dic places each node from its parent's
                // level.
                level = parentNode.Level;
            }

            DrawSubpattern_Recursive_BreadFirst(level, 0, parentNodes, subpatternId, superPatternInternalCode, ref leafNodes, ref maxDepthFound, subpatternSlotNode);

            return leafNodes;
        }

        /// <summary>
        /// Handles one sub-pattern level, then recurses one level down. Every node on index level
        /// subpatternLevel with an entry for subpatternId is linked under each parent from the
        /// previous step, or at the root when there is none, and its optional flag and SLOT map are
        /// copied into a new entry for superPatternId. The new nodes become the next step's
        /// parents. Example: with a parent at level 3 and a sub-pattern drawn as Det at level 0 and
        /// Noun, Adj at level 1, Det is linked at level 4, then Noun and Adj at level 5 under that
        /// Det.
        /// </summary>
        private void DrawSubpattern_Recursive_BreadFirst(int numLevelsBeforeSubpattern, int subpatternLevel, HashSet<TermTagNode> ParentNodesFromPreviousLevel, int subpatternId, int superPatternId, ref HashSet<TermTagNode> leafNodes, ref bool maxDepthFound, PatternsTree.SLOTNode subpatternSlotNode)
        {
            if (ParentNodesFromPreviousLevel == null) { ParentNodesFromPreviousLevel = new HashSet<TermTagNode>(); }

            PatternsTree.SLOTNode lastSubpatternSLOTNode = null;
            
            HashSet<TermTagNode> currentParents = new HashSet<TermTagNode>();

            List<TermTagNode> nodesContainingSubpattern = new List<TermTagNode>();
            //Buscar en el nivel la presencia de los nodos del subpatrón
            Dictionary<int, TermTagNode> nodesInLevel;
            // If the index has no such level, the recursion ends here without adding any leaves.
            if (TermTagsTree_18dic.TryGetValue(subpatternLevel, out nodesInLevel))
            {
                bool iterateNextLevel = false;

                foreach (var node in nodesInLevel.Values)
                {
                    if (node.Patterns3Dec.ContainsKey(subpatternId))
                    {
                        nodesContainingSubpattern.Add(node);
                    }
                }

                if (nodesContainingSubpattern != null && nodesContainingSubpattern.Count > 0)
                {
                    if (!iterateNextLevel) { iterateNextLevel = true; }

                    PatternPathsStruct patternStruct;

                    foreach (var node in nodesContainingSubpattern)
                    {
                        // This lookup finds the entry, since only nodes holding subpatternId were
                        // collected.
                        node.Patterns3Dec.TryGetValue(subpatternId, out patternStruct);

                        if (ParentNodesFromPreviousLevel != null && ParentNodesFromPreviousLevel.Count > 0)
                        {
                            TermTagNode newNode;

                            foreach (var parentNode in ParentNodesFromPreviousLevel)
                            {
                                // The sub-pattern SLOT is attached where the copy starts and where
                                // the sub-pattern can end, so CheckCorrectPath can pass into and
                                // out of the sub-pattern at those nodes; inner nodes carry none.
                                if (subpatternLevel == 0 || patternStruct.IsLeafNode)
                                {
                                    lastSubpatternSLOTNode = subpatternSlotNode;
                                }
                                else
                                {
                                    lastSubpatternSLOTNode = null;
                                }

                                // leafNode is passed as false; leaves of the copy are gathered in
                                // leafNodes and flagged for the super-pattern only when it ends
                                // with this sub-pattern.
                                newNode = CreateLink_18dic(parentNode, RootTermTags_18dic[node.TermTagId], superPatternId, patternStruct.IsOptional, false, null, patternStruct.SlotNodes, lastSubpatternSLOTNode);

                                if (patternStruct.IsLeafNode)
                                {
                                    leafNodes.Add(newNode);
                                }

                                if (!currentParents.Contains(newNode))
                                {
                                    currentParents.Add(newNode);
                                }
                            }
                        }
                        else
                        {
                            // With no parent this is the sub-pattern's first level, which carries the sub-pattern SLOT.
                            TermTagNode newNode = CreateLink_18dic(null, RootTermTags_18dic[node.TermTagId], superPatternId, patternStruct.IsOptional, false, null, patternStruct.SlotNodes, subpatternSlotNode);

                            if (patternStruct.IsLeafNode)
                            {
                                leafNodes.Add(newNode);
                            }

                            if (!currentParents.Contains(newNode))
                            {
                                currentParents.Add(newNode);
                            }
                        }
                    }
                }
                else if (ParentNodesFromPreviousLevel != null)
                {
                    foreach (var parentNode in ParentNodesFromPreviousLevel)
                    {
                        leafNodes.Add(parentNode);
                    }
                }

                if (iterateNextLevel)
                {
                    // The copy may go one level further while the levels before it plus the levels
                    // copied stay below MaxAcceptedDepth - 1; otherwise maxDepthFound is set for
                    // the caller.
                    if (numLevelsBeforeSubpattern + subpatternLevel < MaxAcceptedDepth - 1)
                    {
                        DrawSubpattern_Recursive_BreadFirst(numLevelsBeforeSubpattern, subpatternLevel + 1, currentParents, subpatternId, superPatternId, ref leafNodes, ref maxDepthFound, subpatternSlotNode);
                    }
                    else
                    {
                        maxDepthFound = true;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Copies a sub-pattern depth-first by following each node's Paths. Level0Node is linked
        /// under ParentTagNode, then each child one level down whose entry for subpatternId lists
        /// Level0Node in Paths is copied below the new node. The new node is a leaf when no child
        /// continues the sub-pattern, when the level below is missing, or when an optional child is
        /// not continued from. Hitting the depth cap sets maxDepthFound, and each caller returns as
        /// soon as it sees it. nodesChecked and linksCreated count matched children and links made.
        /// </summary>
        private void DrawSubpattern_Recursive_18dic_DepthFirst(TermTagNode ParentTagNode, TermTagNode Level0Node, int subpatternId, int superPatternId, ref HashSet<TermTagNode> leafNodes, ref int nodesChecked, ref int linksCreated, ref bool maxDepthFound, bool optionalRestriction)
        {
            if (ParentTagNode == null || ParentTagNode.Level < MaxAcceptedDepth - 1)
            {
                //Creo el enlace entre el ParentNode (o respecto de la raíz) y el nodo de nivel 0 de la subestructura
                TermTagNode NodeSubPattern00 = CreateLink_18dic(ParentTagNode, RootTermTags_18dic[Level0Node.TermTagId], superPatternId, optionalRestriction, false, null, null, null);
                linksCreated++;

                if (NodeSubPattern00.Level < MaxAcceptedDepth - 1)
                {
                    //Sacar todos los que están en el nivel LevelFromNodes + 1 que tienen patrón
                    int childrenLevel = Level0Node.Level + 1;
                    Dictionary<int, TermTagNode> childrenNodes;
                    if (TermTagsTree_18dic.TryGetValue(childrenLevel, out childrenNodes))
                    {
                        bool leaf = false;

                        bool childNodeIsFulfillingSubpattern = false;

                        PatternPathsStruct ppStartingSubpattern;
                        foreach (var childNode in childrenNodes.Values)
                        {
                            if (childNode.Level < MaxAcceptedDepth - 1)
                            {
                                if (childNode.Patterns3Dec.TryGetValue(subpatternId, out ppStartingSubpattern))
                                {
                                    if (ppStartingSubpattern.Paths.Contains(Level0Node))
                                    {
                                        nodesChecked++;

                                        childNodeIsFulfillingSubpattern = true;
                                        
                                        if (!leaf && ppStartingSubpattern.IsOptional)
                                        {
                                            //Comprobar si el nodo de nivel 0 tiene por lo menos un hijo que contenga el Parent común
                                            if (!CheckIfHasMorePathsContainingThisParent(childNode, Level0Node, subpatternId))
                                            {
                                                leaf = true;
                                            }
                                        }
                                        //Bajamos con este nodo 
                                        DrawSubpattern_Recursive_18dic_DepthFirst(NodeSubPattern00, childNode, subpatternId, superPatternId, ref leafNodes, ref nodesChecked, ref linksCreated, ref maxDepthFound, ppStartingSubpattern.IsOptional);

                                        if (maxDepthFound) { return; }
                                    }
                                }
                            }
                        }

                        if (!childNodeIsFulfillingSubpattern) { leaf = true; }

                        if (leaf)
                        {
                            leafNodes.Add(NodeSubPattern00);
                            return;
                        }
                    }
                    else
                    {
                        leafNodes.Add(NodeSubPattern00);
                        return;
                    }
                }
                else
                {
                    maxDepthFound = true;
                    return;
                }
            }
            else
            {
                maxDepthFound = true;
                return;
            }
        }

        /// <summary>
        /// True when some node on the level below Level0Node has an entry for patternId whose Paths
        /// include Level0Node, meaning the pattern goes on past it. A missing level gives false.
        /// </summary>
        private bool CheckIfHasMorePathsContainingThisParent(TermTagNode Level0Node, TermTagNode Parent, int patternId)
        {
            bool end = false;

            Dictionary<int, TermTagNode> childrenNodes;
            if (TermTagsTree_18dic.TryGetValue(Level0Node.Level + 1, out childrenNodes))
            {
                PatternPathsStruct ppStartingSubpattern;
                foreach (var childNode in childrenNodes.Values)
                {
                    if (childNode.Patterns3Dec.TryGetValue(patternId, out ppStartingSubpattern))
                    {
                        if (ppStartingSubpattern.Paths.Contains(Level0Node))
                        {
                            end = true;
                        }
                    }

                    if (end) { break; }
                }
            }

            return end;
        }

        /// <summary>
        /// Letter for the root of RestrictionTermTag. RootTermTag() must give a non-null tag here,
        /// since a null key makes Dictionary.TryGetValue throw.
        /// </summary>
        private char GenerateTermTagCode_WeightASC_3dic(Term_Tag RestrictionTermTag)
        {
            char rootTermTermCode = DefaultTermTagCodeReturnValue;
            if (RestrictionTermTag != null)
            {
                Term_Tag rootTermTagRestriction = RestrictionTermTag.RootTermTag();

                if(!RootTerm_Tag2Char_18dic.TryGetValue(rootTermTagRestriction, out rootTermTermCode))
                {
                    rootTermTermCode = NoRootTermTagFound;
                }
            }

            return rootTermTermCode;
        }

        /// <summary>
        /// Letter for a cluster, taken from one of its terms' tags through the overload above. The
        /// tag set is built once per cluster and cached. HashSet.First() takes whichever tag
        /// enumeration yields first, so for a cluster whose tags have different roots the letter
        /// follows that one tag.
        /// </summary>
        private char GenerateTermTagCode_WeightASC_3dic(SemanticItem ClusterRestriction)
        {
            char rootTermTermCode = DefaultTermTagCodeReturnValue;
            if (ClusterRestriction != null)
            {
                HashSet<Term_Tag> TermTagsForCluster;
                if (!TermTagsForCluster_Cache.TryGetValue(ClusterRestriction.InternalCode, out TermTagsForCluster))
                {
                    TermTagsForCluster = new HashSet<Term_Tag>();

                    CakeIntegerDictionary<Term> TermsForCluster = ClusterRestriction.Engine.get_TermsByCluster(ClusterRestriction);
                    if (TermsForCluster != null && TermsForCluster.Count > 0)
                    {
                        foreach (var term in TermsForCluster.Values)
                        {
                            TermTagsForCluster.Add(term.Kind);
                        }
                    }

                    TermTagsForCluster_Cache.Add(ClusterRestriction.InternalCode, TermTagsForCluster);
                }

                if (TermTagsForCluster != null && TermTagsForCluster.Count > 0)
                {
                    return GenerateTermTagCode_WeightASC_3dic(TermTagsForCluster.First());
                }
                else
                {
                    rootTermTermCode = NoTermsForSemanticCluster;
                }
            }

            return rootTermTermCode;
        }

        /// <summary>
        /// Root tag a SLOT is indexed under. The checks go in a fixed order, so a SLOT with several
        /// restrictions is placed by the first that applies: wildcard, then tag, then cluster, then
        /// the term's Kind. The result is never null.
        /// </summary>
        private Term_Tag GetRootTerm_Tag_3dic(PatternsTree.SLOTNode RestrictionNode)
        {
            Term_Tag rootTermTag = null;

            if (RestrictionNode != null)
            {
                if (RestrictionNode.Pattern_SLOT.Wildcard)
                {
                    rootTermTag = TermTagForWildcardFromEngine;
                }
                else if (RestrictionNode.Pattern_SLOT.TermTagRestriction != null)
                {
                    rootTermTag = GetRootTerm_Tag_3dic(RestrictionNode.Pattern_SLOT.TermTagRestriction);
                }
                else if (RestrictionNode.Pattern_SLOT.SemanticRestriction != null)
                {
                    rootTermTag = GetRootTerm_Tag_3dic(RestrictionNode.Pattern_SLOT.SemanticRestriction);
                }
                else if (RestrictionNode.Pattern_SLOT.TermRestriction != null)
                {
                    rootTermTag = GetRootTerm_Tag_3dic(RestrictionNode.Pattern_SLOT.TermRestriction.Kind);
                }
                else
                {
                    rootTermTag = null;
                }
            }

            // A SLOT with no usable restriction (a name restriction, for example) takes a word of
            // any tag, so it falls back to the wildcard tag.
            if (rootTermTag == null)
            {
                rootTermTag = TermTagForWildcardFromEngine;
            }

            return rootTermTag;
        }

        /// <summary>
        /// Root of a tag through Term_Tag.RootTermTag(); a null tag gives null, which the SLOT
        /// overload turns into the wildcard.
        /// </summary>
        private Term_Tag GetRootTerm_Tag_3dic(Term_Tag RestrictionTermTag)
        {
            Term_Tag rootTermTermRestriction = null;
            if (RestrictionTermTag != null)
            {
                rootTermTermRestriction = RestrictionTermTag.RootTermTag();
            }

            return rootTermTermRestriction;
        }

        /// <summary>
        /// The root tag shared by the tags of the cluster's terms. A cluster whose terms have
        /// several different root tags takes words of each of them, so it gets none and its SLOT
        /// falls back to the wildcard tag.
        /// </summary>
        private Term_Tag GetRootTerm_Tag_3dic(SemanticItem ClusterRestriction)
        {
            Term_Tag rootTermTerm = null;
            if (ClusterRestriction != null)
            {
                HashSet<Term_Tag> TermTagsForCluster;
                if (!TermTagsForCluster_Cache.TryGetValue(ClusterRestriction.InternalCode, out TermTagsForCluster))
                {
                    TermTagsForCluster = new HashSet<Term_Tag>();

                    CakeIntegerDictionary<Term> TermsForCluster = ClusterRestriction.Engine.get_TermsByCluster(ClusterRestriction);
                    if (TermsForCluster != null && TermsForCluster.Count > 0)
                    {
                        foreach (var term in TermsForCluster.Values)
                        {
                            TermTagsForCluster.Add(term.Kind);
                        }
                    }

                    TermTagsForCluster_Cache.Add(ClusterRestriction.InternalCode, TermTagsForCluster);
                }

                // Example: terms tagged with two tags under the same root count once after
                // Distinct and give that root; tags under two roots, or a cluster with no terms
                // (count 0), give null.
                if (TermTagsForCluster != null && TermTagsForCluster.Select(t => GetRootTerm_Tag_3dic(t)).Distinct().Count() == 1)
                {
                    return GetRootTerm_Tag_3dic(TermTagsForCluster.First());
                }
                else
                {
                    rootTermTerm = null;
                }
            }

            return rootTermTerm;
        }

        /// <summary>
        /// True when LastSLOTNode is directly followed by any of CurrentSLOTNodes. CheckCorrectPath
        /// calls it with the sub-pattern SLOTs a node carries, to accept a step that enters or
        /// leaves a sub-pattern.
        /// </summary>
        private bool LastSLOTNodeContainsAnyCurrentNode(PatternsTree.SLOTNode LastSLOTNode, HashSet<PatternsTree.SLOTNode> CurrentSLOTNodes)
        {
            if (LastSLOTNode != null && CurrentSLOTNodes != null && CurrentSLOTNodes.Count > 0)
            {
                foreach (var node in CurrentSLOTNodes)
                {
                    if (LastSLOTNode.NextNodes.Contains(node))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Decides whether the current word's SLOTs can follow the previous word's. Both maps are
        /// keyed by the SLOT a node came from, each with the sub-pattern SLOTs it carries. A
        /// current SLOT is accepted when a previous SLOT, or a sub-pattern SLOT the previous one
        /// carries, lists it or one of its own sub-pattern SLOTs among its NextNodes. Accepted
        /// entries go into NodesForNextIteration, a newly built map used as the previous side at
        /// the next word. Example: for Det then Noun, the Det SLOT's NextNodes holds the Noun SLOT,
        /// so Noun is accepted.
        /// </summary>
        private bool CheckCorrectPath(Dictionary<PatternsTree.SLOTNode, HashSet<PatternsTree.SLOTNode>> LastSlotNodes, Dictionary<PatternsTree.SLOTNode, HashSet<PatternsTree.SLOTNode>> CurrentNodes, out Dictionary<PatternsTree.SLOTNode, HashSet<PatternsTree.SLOTNode>> NodesForNextIteration)
        {
            bool found = false;

            NodesForNextIteration = new Dictionary<PatternsTree.SLOTNode, HashSet<PatternsTree.SLOTNode>>();

            if (LastSlotNodes != null && LastSlotNodes.Count > 0)
            {
                foreach (var LastSlotNode in LastSlotNodes)
                {
                    foreach (var CurrentNode in CurrentNodes)
                    {
                        // Either a direct step, or a step into a sub-pattern whose SLOT the
                        // current node carries.
                        if (LastSlotNode.Key.NextNodes.Contains(CurrentNode.Key) || (CurrentNode.Value != null && LastSLOTNodeContainsAnyCurrentNode(LastSlotNode.Key, CurrentNode.Value)))
                        {
                            if (LastSlotNode.Key.NextNodes.Contains(CurrentNode.Key))
                            {
                                if (!NodesForNextIteration.ContainsKey(CurrentNode.Key))
                                {
                                    NodesForNextIteration.Add(CurrentNode.Key, CurrentNode.Value);
                                }
                            }
                            else
                            {
                                if (!NodesForNextIteration.ContainsKey(CurrentNode.Key))
                                {
                                    NodesForNextIteration.Add(CurrentNode.Key, CurrentNode.Value);
                                }
                            }

                            if (!found) { found = true; }
                        }
                        else if (LastSlotNode.Value != null && LastSlotNode.Value.Count > 0)
                        {
                            foreach (var loopSlot in LastSlotNode.Value)
                            {
                                if (loopSlot != null && loopSlot.NextNodes.Contains(CurrentNode.Key) || (CurrentNode.Value != null && LastSLOTNodeContainsAnyCurrentNode(loopSlot, CurrentNode.Value)))
                                {
                                    if (loopSlot.NextNodes.Contains(CurrentNode.Key))
                                    {
                                        if (!NodesForNextIteration.ContainsKey(CurrentNode.Key))
                                        {
                                            NodesForNextIteration.Add(CurrentNode.Key, CurrentNode.Value);
                                        }
                                    }
                                    else
                                    {
                                        if (!NodesForNextIteration.ContainsKey(CurrentNode.Key))
                                        {
                                            NodesForNextIteration.Add(CurrentNode.Key, CurrentNode.Value);
                                        }
                                    }

                                    if (!found) { found = true; }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                found = true;

                if (CurrentNodes != null && CurrentNodes.Count > 0)
                {
                    foreach (var node in CurrentNodes)
                    {
                        NodesForNextIteration.Add(node.Key, node.Value);
                    }
                }
            }

            return found;
        }

        /// <summary>
        /// Checks whether path, one tag per level starting at level 0, is a continuous route for
        /// patternId. The exact root tag node and the wildcard node are taken together. It
        /// returns the result of the last position checked, so a path longer than the tree fails.
        /// It does not test whether the last node is a leaf.
        /// </summary>
        public bool ExistPath_18dic(Dictionary<int, Dictionary<int, TermTagNode>> patternsStructure, int patternId, List<Term_Tag> path)
        {
            int iteration = 0;

            bool found = false;

            Dictionary<int, TermTagNode> levelStructure;

            Dictionary<int, PatternPathsStruct> levelPatterns;

            PatternPathsStruct patternPath;

            Dictionary<PatternsTree.SLOTNode, HashSet<PatternsTree.SLOTNode>> lastNodes = null;

            // The first position is always checked; after that the loop goes on only while the
            // previous position matched. An empty path skips the loop and gives false.
            while (((iteration == 0) || found) && iteration < path.Count)
            {
                if (patternsStructure.TryGetValue(iteration, out levelStructure))
                {
                    if (TryGetPatternsForTermTag(levelStructure, path[iteration], out levelPatterns))
                    {
                        if (levelPatterns.TryGetValue(patternId, out patternPath))
                        {
                            //Utilizamos un método para comprobar si existe el path correcto de slots
                            Dictionary<PatternsTree.SLOTNode, HashSet<PatternsTree.SLOTNode>> currentNodes;
                            found = CheckCorrectPath(lastNodes, patternPath.SlotNodes, out currentNodes);
                            // CheckCorrectPath always returns a newly built map, so clearing the
                            // old one leaves the index's SlotNodes as they are.
                            if (lastNodes != null) { lastNodes.Clear(); }

                            lastNodes = currentNodes;
                        }
                        else
                        {
                            found = false;
                        }
                    }
                    else
                    {
                        found = false;
                    }
                }
                else
                {
                    found = false;
                }

                iteration++;
            }

            return found;
        }

        /// <summary>
        /// Matches the word tags of a text, from its first word, against the index and returns the
        /// id of every pattern that reached a leaf on the way. A pattern stays in the result even
        /// if later words drop it, so a pattern matching only the opening words is returned.
        /// Matches starting after the first word are not looked for, and a null list throws.
        /// Example: for Det, Adj, Noun, Verb and a pattern Det, Adj, Noun, the pattern is added at
        /// the third word and kept whatever happens at the fourth.
        /// </summary>
        public HashSet<int> HPIA_IndexText(List<Term_Tag> termTags)
        {
            if (termTags == null) { throw new ArgumentException("TermTags"); }

            HashSet<int> fulfilledPatterns = new HashSet<int>();

            int iteration = 0;

            bool patternStructLevelFound = false;

            List<TestStruct> fulfillingPatterns = new List<TestStruct>();

            // Each word is one level; matching stops once a level leaves no candidate, or at the
            // end of the text.
            while (((iteration == 0) || patternStructLevelFound) && iteration < termTags.Count)
            {
                patternStructLevelFound = HPIA_ProcessLevel(iteration, termTags[iteration], ref fulfillingPatterns, ref fulfilledPatterns);

                iteration++;
            }

            return fulfilledPatterns;
        }

        /// <summary>
        /// The patterns a word can follow on one level: those of the node of the word's root tag
        /// and those of the level's wildcard node (TermTagNode.PatternsTogether). False when the
        /// level has neither node.
        /// </summary>
        private bool TryGetPatternsForTermTag(Dictionary<int, TermTagNode> levelStructure, Term_Tag termTag, out Dictionary<int, PatternPathsStruct> patterns)
        {
            TermTagNode termTagNode;

            TermTagNode wildcardNode;

            // termTag.RootTermTag() must not be null here, since its InternalCode is read
            // directly.
            levelStructure.TryGetValue(termTag.RootTermTag().InternalCode, out termTagNode);
            levelStructure.TryGetValue(WILDCARD_NODE_CODE, out wildcardNode);

            patterns = TermTagNode.PatternsTogether(termTagNode, wildcardNode);

            return patterns != null;
        }

        /// <summary>
        /// At level 0 every pattern on the first word's node becomes a candidate. At later levels
        /// each candidate either moves on or is dropped. The word's node is its root tag node taken
        /// together with the level's wildcard node. Once all candidates are dropped, the function
        /// returns false and matching ends.
        /// </summary>
        private bool HPIA_ProcessLevel(int level, Term_Tag termTag, ref List<TestStruct> fulfillingPatterns, ref HashSet<int> fulfilledPatterns)
        {
            bool patternStructLevelFound = false;

            Dictionary<int, TermTagNode> patternStructByLevel;

            Dictionary<int, PatternPathsStruct> patternStructByRootTermTag;

            // A level missing from the index, or with neither the word's node nor a wildcard node,
            // gives false and ends matching.
            if (TermTagsTree_18dic.TryGetValue(level, out patternStructByLevel))
            {
                if (TryGetPatternsForTermTag(patternStructByLevel, termTag, out patternStructByRootTermTag))
                {
                    if (fulfillingPatterns.Count > 0)
                    {
                        List<TestStruct> notToContinue = new List<TestStruct>();

                        // A candidate advances only if the node set has an entry for its pattern
                        // and CheckCorrectPath accepts the SLOT step; its LastSlotNodes then
                        // becomes the accepted SLOTs. The assignment compiles on a foreach
                        // variable only because TestStruct is a reference type, so the update
                        // stays in the list.
                        foreach (TestStruct testStruct in fulfillingPatterns)
                        {
                            PatternPathsStruct ppRootTermTag;

                            if (patternStructByRootTermTag.TryGetValue(testStruct.PatternId, out ppRootTermTag))
                            {
                                Dictionary<PatternsTree.SLOTNode, HashSet<PatternsTree.SLOTNode>> nextNodes;

                                if (CheckCorrectPath(testStruct.LastSlotNodes, ppRootTermTag.SlotNodes, out nextNodes))
                                {
                                    testStruct.LastSlotNodes = nextNodes;

                                    // A leaf entry means the pattern can end at this word, so it
                                    // is reported, and the candidate still goes on, since a longer
                                    // match may follow.
                                    if (ppRootTermTag.IsLeafNode) { fulfilledPatterns.Add(testStruct.PatternId); }

                                    if (!patternStructLevelFound) { patternStructLevelFound = true; }
                                }
                                else
                                {
                                    notToContinue.Add(testStruct);
                                }
                            }
                            else
                            {
                                notToContinue.Add(testStruct);
                            }
                        }

                        // Dropped candidates are removed after the loop, because changing a List
                        // while enumerating it throws.
                        if (notToContinue.Count > 0)
                        {
                            foreach (TestStruct testStruct in notToContinue)
                            {
                                fulfillingPatterns.Remove(testStruct);
                            }

                            notToContinue.Clear();
                        }
                    }
                    else
                    {
                        // The candidate list is empty both at the start and after every candidate
                        // was dropped; only level 0 seeds new candidates, so at later levels an
                        // empty list gives false.
                        if (level == 0)
                        {
                            if (patternStructByRootTermTag.Count > 0)
                            {
                                foreach (var pattern in patternStructByRootTermTag)
                                {
                                    // Level-0 leaf flags are checked here, so a single-word
                                    // pattern is reported as fulfilled.
                                    if (pattern.Value.IsLeafNode) { fulfilledPatterns.Add(pattern.Key); }

                                    // Each pattern on the first word's node set starts with that
                                    // entry's SLOT map as its previous step.
                                    fulfillingPatterns.Add(new TestStruct(pattern.Key, pattern.Value.SlotNodes));
                                }
                            }

                            // Once the first word's node set is found, level 0 counts as a success
                            // even with no pattern entries; the next level then ends matching.
                            patternStructLevelFound = true;
                        }
                    }
                }
            }

            return patternStructLevelFound;
        }
    }
}
