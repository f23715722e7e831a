/*
 * Builds an index of patterns as a tree of levels keyed by root term tags, then matches sequences
 * of term tags against it. LoadPatternsStructure_TestByWeightASC walks each pattern's slot graph
 * from the pattern tree. For a slot at depth i, it registers the pattern on the level-i node for
 * the slot's root tag, or on the wildcard node, and records the parents, the optional and leaf
 * flags, and the slot nodes involved. A slot restricted to a subpattern is expanded by copying the
 * subpattern's already-built levels under the current node, so a subpattern must be loaded before
 * any pattern that uses it. HPIA_IndexText and ExistPath read one level per word and keep the slot
 * entries matched last for each live pattern; CheckCorrectPath accepts a level only when its slots
 * follow those entries in the slot graph, directly or through the slot that holds a subpattern.
 * The level tree, the root tag maps and the cluster cache are instance state shared by all of
 * these methods.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using System.Diagnostics;
using Cake.Engine;
using Cake.Indexer.PatternsTree;

namespace Cake.Indexer.HPIA
{
    public partial class HPIA_Final
    {
        /// <summary>
        /// Pattern graph of the current load; subpattern codes are resolved against its Patterns
        /// map when the first slots of a subpattern are gathered.
        /// </summary>
        private PatternsTree.PatternsTree _tree;
        /// <summary>
        /// Engine of the current load; TermTagForWildcardFromEngine reads it lazily, so that
        /// property needs a load to have set this first.
        /// </summary>
        private CAKEEngine _engine;
        /// <summary>
        /// Incremented once for each plain (non-subpattern) slot visited while drawing; nothing in
        /// this class resets it, so it keeps counting across loads.
        /// </summary>
        public double Debug_NumberOfTraversedFinalNodes = 0;

        /// <summary>
        /// For protection against extreme recursion, in case or wrong configuration of the tests
        /// </summary>
        private const int MaxAcceptedDepth = 100;

        /// <summary>
        /// Key of the wildcard node on any level and of the wildcard entry in the root tag map;
        /// slots with no usable root tag are drawn under it, and indexing looks it up next to the
        /// word's own root tag.
        /// </summary>
        private const int WILDCARD_NODE_CODE = 9090;
        /// <summary>
        /// Cached by TermTagForWildcardFromEngine after the first read and not reset by a later
        /// load.
        /// </summary>
        private Term_Tag _termTagForWildcardFromEngine;

        /// <summary>
        /// Codes returned by the GenerateTermTagCode overloads: the first for a null restriction,
        /// the second when the restriction's root tag has no letter in RootTerm_Tag2Char_18dic, the
        /// third when a cluster has no terms.
        /// </summary>
        private const char DefaultTermTagCodeReturnValue = '#';
        private const char NoRootTermTagFound = '&';
        private const char NoTermsForSemanticCluster = '$';

        /// <summary>
        /// Cluster code to the set of tags (term Kind) of the cluster's terms. Either cluster
        /// overload fills it on the first lookup, and nothing clears it, so the set reflects the
        /// terms seen at that first lookup.
        /// </summary>
        private readonly Dictionary<int, HashSet<Term_Tag>> termTagsForCluster_Cache = new Dictionary<int, HashSet<Term_Tag>>();
        /// <summary>
        /// One entry per drawn pattern, "(code) description" with the elapsed time of its
        /// traversal; entries are only appended.
        /// </summary>
        private readonly List<KeyValuePair<string, string>> debug_ElapsedForAllSuperPatterns = new List<KeyValuePair<string, string>>();
        public Dictionary<int, HashSet<int>> Debug_TraversedFinalSlots = new Dictionary<int, HashSet<int>>();

        // Static structure to store the links between superpatterns (Root Term_Tag nodes, PatternId)
        readonly Dictionary<int, Dictionary<int, TermTagNode>> TermTagsTree_18dic = new Dictionary<int, Dictionary<int, TermTagNode>>();

        // To map root Term_Tag to a letter for the hashcode
        CakeIntegerDictionary<Term_Tag> RootTermTags_18dic = new CakeIntegerDictionary<Term_Tag>(false);
        /// <summary>
        /// Two-way map between root tags and the letters given by
        /// MapRootTermTagsToCharStructure_18dic; entries are only added, so a later load keeps the
        /// letters given first.
        /// </summary>
        readonly Dictionary<Term_Tag, char> RootTerm_Tag2Char_18dic = new Dictionary<Term_Tag, char>();
        readonly Dictionary<char, Term_Tag> Char2RootTerm_Tag_18dic = new Dictionary<char, Term_Tag>();

        /// <summary>
        /// timer is started and stopped around every load without a reset, so its elapsed time adds
        /// up over loads; patternTimer_18dic is restarted for each pattern.
        /// </summary>
        readonly Stopwatch timer = new Stopwatch();
        readonly Stopwatch patternTimer_18dic = new Stopwatch();


        /// <summary>
        /// Creates an empty instance. Only LoadPatternsStructure_TestByWeightASC fills the level
        /// tree, and HPIA_IndexText relies on that tree; the wildcard property also needs the
        /// engine that the load sets.
        /// </summary>
        public HPIA_Final()
        {
        }

        private void CleanStructures()
        {

        }

        /// <summary>
        /// Assigns consecutive letters from 'a' to the engine's root tags in the dictionary's
        /// enumeration order, e.g. three root tags get 'a', 'b' and 'c'. The count check allows at
        /// most 25 tags ('z' minus 'a'), so the last letter used is 'y'. A null, empty or larger
        /// set throws.
        /// </summary>
        private void MapRootTermTagsToCharStructure_18dic(CAKEEngine engine)
        {
            if (engine == null)
            {
                throw new ApplicationException("Engine cannot be null");
            }
            var firstCode = (int)'a';
            var lastCode = (int)'z';
            var rootTermTags = engine.RootTerm_Tags();
            if (rootTermTags == null || rootTermTags.Count == 0 || rootTermTags.Count > lastCode - firstCode)
            {
                throw new ApplicationException("Not valid Term_Tag configuration");
            }

            var code = firstCode;

            foreach (var rootTermTag in rootTermTags.Values)
            {
                // The two maps are guarded separately, so a tag or a letter mapped by an earlier
                // call keeps its first partner and the new pairing is dropped without error.
                if (!RootTerm_Tag2Char_18dic.ContainsKey(rootTermTag))
                {
                    RootTerm_Tag2Char_18dic.Add(rootTermTag, (char)code);
                }

                if (!Char2RootTerm_Tag_18dic.ContainsKey((char)code))
                {
                    Char2RootTerm_Tag_18dic.Add((char)code, rootTermTag);
                }
                code++;
            }
        }

        /// <summary>
        /// Empties the level tree and seeds level 0 with one node per engine root tag plus the
        /// wildcard node. Each node is created with the current root tag count, and
        /// CreateLink_18dic passes that same count for the nodes it adds later.
        /// </summary>
        private void BuildRootTermTagStructure_18dic(CAKEEngine engine)
        {
            if (engine == null)
            {
                throw new ApplicationException("Engine cannot be null");
            }
            if (TermTagsTree_18dic != null)
            {
                TermTagsTree_18dic.Clear();
            }

            // A null result from the engine is replaced by an empty map, and level 0 then holds
            // only the wildcard node.
            RootTermTags_18dic = engine.RootTerm_Tags();
            if (RootTermTags_18dic == null)
            {
                RootTermTags_18dic = new CakeIntegerDictionary<Term_Tag>(false);
            }
            // With the wildcard under its own code in this map, lookups by node code here resolve
            // wildcard nodes as well as real root tags.
            RootTermTags_18dic.Add(WILDCARD_NODE_CODE, TermTagForWildcardFromEngine);

            var level0Nodes = new Dictionary<int, TermTagNode>();
            foreach (var rootTermTag in RootTermTags_18dic.Values)
            {
                level0Nodes.Add(rootTermTag.InternalCode, new TermTagNode(0, RootTermTags_18dic.Count, rootTermTag.InternalCode, rootTermTag.Description));
            }
            TermTagsTree_18dic.Add(0, level0Nodes);
        }

        /// <summary>
        /// Builds the level tree from the given patterns in list order and returns the shared
        /// dictionary, the same one HPIA_IndexText later reads. Patterns missing from the tree are
        /// skipped. Order matters: a pattern that uses a subpattern throws unless that subpattern
        /// was drawn earlier in the list or its copy hit the depth limit. With a null or empty list
        /// nothing is rebuilt, and whatever an earlier load left is returned.
        /// </summary>
        public Dictionary<int, Dictionary<int, TermTagNode>> LoadPatternsStructure_TestByWeightASC(List<Pattern> patternsByWeightASC, PatternsTree.PatternsTree tree, CAKEEngine engine)
        {
            _tree = tree;
            _engine = engine;

            CleanStructures();

            if (patternsByWeightASC != null && patternsByWeightASC.Count > 0)
            {
                // Throws before the tree is touched when the engine is null or offers no root tags
                // or more than 25; the tree is only emptied in the next call.
                MapRootTermTagsToCharStructure_18dic(_engine);
                BuildRootTermTagStructure_18dic(_engine);

                timer.Start();
                int contador = 0;
                PatternsTree.PatternNode pattern;
                Stopwatch stopwatch = new Stopwatch();
                int countSuperPattern = 1;
                foreach (var weightedPattern in patternsByWeightASC)
                {
                    if (tree.Patterns.TryGetValue(weightedPattern.InternalCode, out pattern))
                    {
                        stopwatch.Restart();
                        TraversePattern_WeightASC_18dic(pattern);
                        stopwatch.Stop();

                        countSuperPattern++;
                    }
                    contador++;
                }
                timer.Stop();
            }

            return TermTagsTree_18dic;
        }

        /// <summary>
        /// Draws one pattern from its first slots with no parent, so those slots land on level 0.
        /// Disabled patterns and patterns with no first slots leave the tree as it is and get no
        /// timing entry.
        /// </summary>
        private void TraversePattern_WeightASC_18dic(PatternsTree.PatternNode node)
        {
            if (node.Pattern != null && node.Pattern.Enabled && node.FirstSLOTs != null && node.FirstSLOTs.Count > 0)
            {
                patternTimer_18dic.Restart();
                TraverseNodes_WeightASC_18dic(true, node, node.FirstSLOTs, null);
                patternTimer_18dic.Stop();

                debug_ElapsedForAllSuperPatterns.Add(new KeyValuePair<string, string>(string.Format("({0}) {1}", node.Pattern.InternalCode, node.Pattern.Description), patternTimer_18dic.Elapsed.ToString()));
            }

        }

        private void SetNextNodesForLeafNodes(int superPatternId, HashSet<TermTagNode> SubpatternLeafNodes, HashSet<PatternsTree.SLOTNode> NextNodes)
        {
        }

        /// <summary>
        /// It appends all the leaf first SLOTs from a SLOT's Subpattern, to the SLOT's NextNodes collections.
        /// This will break the path and will allow a new path from one phase-prior to the traversing of the 
        /// SLOT's subpattern paths
        /// </summary>
        /// <param name="slotNode">SLOT node which has a next node with a subpattern restriction</param>
        private void TraverseNextNodesAndAppendFirstLeafNextNodes(PatternsTree.SLOTNode slotNode)
        {
            if (slotNode != null && slotNode.NextNodes != null)
            {
                HashSet<PatternsTree.SLOTNode> firstSubPatternLeafNodes = null;
                foreach (var nextNode in slotNode.NextNodes)
                {
                    if (nextNode.Pattern_SLOT.PatternRestriction != null)
                    {
                        // Fills the firstSubPatternLeafNodes collection
                        GetLeafFirstSLOTSFromPatternRestriction_Recursive(nextNode, ref firstSubPatternLeafNodes);
                    }
                }
                if (firstSubPatternLeafNodes != null && firstSubPatternLeafNodes.Count > 0)
                {
                    foreach (var leafNode in firstSubPatternLeafNodes)
                    {
                        slotNode.AddNextNodeWithoutPatternRestrictions(leafNode);
                    }
                }
            }

            return;
        }

        /// <summary>
        /// Walks the slot graph of one pattern and adds one tree level per slot. Each slot with a
        /// plain restriction becomes a link under the parent node. A slot restricted to a
        /// subpattern is expanded by copying that subpattern's already-drawn levels, and the walk
        /// then carries on from the subpattern's leaf nodes. The recursion stops short of
        /// MaxAcceptedDepth levels.
        /// </summary>
        private void TraverseNodes_WeightASC_18dic(bool patternEntryPoint, PatternsTree.PatternNode traversingPatternNode, HashSet<PatternsTree.SLOTNode> nextNodes, TermTagNode ParentTermTagNode)
        {
            if (nextNodes != null && nextNodes.Count > 0)
            {
                Term_Tag restrictionRootTermTag;
                TermTagNode link;

                foreach (var nextNode in nextNodes)
                {
                    if (nextNode.Pattern_SLOT.PatternRestriction != null)
                    {
                        // A subpattern slot under a node at level 99 or deeper is skipped, and
                        // this path of the pattern ends there.
                        if (ParentTermTagNode == null || ParentTermTagNode.Level < MaxAcceptedDepth - 1)
                        {
                            bool maxDepthReached = false;
                            // Copies the subpattern's levels below the parent, or from level 0
                            // when there is no parent, and returns the copied nodes where the
                            // subpattern ends; those nodes become the parents of the slots after
                            // this one.
                            var subpatternLeafNodes = DrawSubpatternAndGetLeafNodes_18dic_BreadFirst(ParentTermTagNode, nextNode.Pattern_SLOT.PatternRestriction, traversingPatternNode.Pattern.InternalCode, ref maxDepthReached, nextNode);
                            if (subpatternLeafNodes != null && subpatternLeafNodes.Count > 0)
                            {
                                // Set next nodes on the leaf nodes
                                SetNextNodesForLeafNodes(traversingPatternNode.Pattern.InternalCode, subpatternLeafNodes, nextNode.NextNodes);

                                // With further slots the walk resumes from each subpattern end
                                // node. With none, the subpattern's ends must also be marked as
                                // the superpattern's ends, because the copied links were made with
                                // the leaf flag off.
                                if (nextNode.NextNodes != null && nextNode.NextNodes.Count > 0)
                                {
                                    TraverseSubpatternLeafNodes(traversingPatternNode, nextNode, subpatternLeafNodes);
                                }
                                else
                                {
                                    SetSubpatternLeafNodesAsPatternLeafNodes(subpatternLeafNodes, traversingPatternNode.Pattern.InternalCode);
                                }
                            }
                            else
                            {
                                // An empty result means the copy found no node for the subpattern;
                                // unless the depth limit caused it, this is treated as a load
                                // order error.
                                if (maxDepthReached)
                                {
                                    // If the subpattern is too big, this pattern is ignored
                                }
                                else
                                {
                                    throw new ApplicationException("Subpattern must have been traversed previously");
                                }
                            }
                        }
                    }
                    else
                    {
                        Debug_NumberOfTraversedFinalNodes++;
                        // A slot with no usable restriction takes a word of any tag and falls back
                        // to the wildcard tag, so a root tag is always found.
                        restrictionRootTermTag = GetRootTerm_Tag_3dic(nextNode);
                        if (restrictionRootTermTag == null)
                        {
                            throw new ApplicationException("Root Term_Tag cannot be null");
                        }

                        bool leafNode = false;

                        // A slot is a leaf for this pattern when the pattern can end after it: it
                        // has no next slots, or every next slot is optional. Example: for slots A
                        // then optional B, A is a leaf, so a text matching only A already fulfils
                        // the pattern.
                        if (nextNode.NextNodes == null || nextNode.NextNodes.Count == 0)
                        {
                            leafNode = true;
                        }

                        // If has only optional nodes as NextNodes, it is considered a last node
                        if (!leafNode)
                        {
                            // search optional nodes
                            bool onlyOptionalNextNodes = true;
                            foreach (var subNode in nextNode.NextNodes)
                            {
                                if (!subNode.Pattern_SLOT.Optional_SLOT)
                                {
                                    onlyOptionalNextNodes = false;
                                    break;
                                }
                            }

                            if (onlyOptionalNextNodes)
                            {
                                leafNode = onlyOptionalNextNodes;
                            }
                        }


                        // Reuses this root tag's node on the next level if one exists, so patterns
                        // and paths share nodes; the slot node is stored on the pattern's entry
                        // for the slot checks made while indexing.
                        link = CreateLink_18dic(ParentTermTagNode, restrictionRootTermTag, traversingPatternNode.Pattern.InternalCode, nextNode.Pattern_SLOT.IsOptional, leafNode, nextNode, null, null);
                        // Recursion continues only while the new link is above level 99; deeper
                        // slots of the pattern are not drawn.
                        if (link.Level < MaxAcceptedDepth - 1)
                        {
                            TraverseNodes_WeightASC_18dic(false, traversingPatternNode, nextNode.NextNodes, link);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Marks the given nodes as ends of the superpattern by setting IsLeafNode on its entry; a
        /// node without an entry for that pattern is skipped.
        /// </summary>
        private void SetSubpatternLeafNodesAsPatternLeafNodes(HashSet<TermTagNode> subpatternLeafNodes, int superpatternId)
        {
            if (subpatternLeafNodes != null && subpatternLeafNodes.Count > 0)
            {
                foreach (var node in subpatternLeafNodes)
                {
                    if (node.Patterns3Dec.TryGetValue(superpatternId, out PatternPathsStruct nodePath))
                    {
                        if (nodePath.IsLeafNode == false)
                        {
                            nodePath.IsLeafNode = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Continues drawing the superpattern's next slots from each subpattern end node, skipping
        /// ends already at level 99 or deeper.
        /// </summary>
        private void TraverseSubpatternLeafNodes(PatternsTree.PatternNode traversingPatternNode, PatternsTree.SLOTNode SLOTNode, HashSet<TermTagNode> SubpatternLeafNodes)
        {
            int contadorDebug = 0;
            foreach (var node in SubpatternLeafNodes)
            {
                if (node.Level < MaxAcceptedDepth - 1)
                {
                    TraverseNodes_WeightASC_18dic(false, traversingPatternNode, SLOTNode.NextNodes, node);
                }
                contadorDebug++;
            }
        }

        #region Obtencion de sp
        /// <summary>
        /// Lazily takes the wildcard tag from the engine by WILDCARD_NODE_CODE, or builds a new
        /// Term_Tag with that code when the engine has none; the code is set again either way, so
        /// the tag's code always equals the wildcard node key.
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

        #region 18
        /// <summary>
        /// Creates or reuses the link on the Root Term_Tags Tree at the level after the parent node,
        /// indexed by the root Term_Tag code, and registers the pattern path on it
        /// </summary>
        /// <param name="ParentNode"></param>
        /// <param name="rootTermTag"></param>
        /// <param name="patternInternalCode"></param>
        /// <returns>The created or existing link</returns>
        private TermTagNode CreateLink_18dic(
            TermTagNode ParentNode,
            Term_Tag rootTermTag,
            int patternInternalCode,
            bool optionalRestriction,
            bool leafNode,
            PatternsTree.SLOTNode slotNode,
            Dictionary<PatternsTree.SLOTNode, HashSet<PatternsTree.SLOTNode>> slotNodes,
            PatternsTree.SLOTNode subpatternSLOTNode)
        {
            TermTagNode newLinkToCreate, existingLink;
            // A link sits one level below its parent, or on level 0 without a parent; a level's
            // dictionary is created the first time a link lands on it.
            int parentNodeLevel = 0;
            if (ParentNode != null)
            {
                parentNodeLevel = ParentNode.Level + 1;
            }

            // Process node actual
            if (!TermTagsTree_18dic.TryGetValue(parentNodeLevel, out var nodesLvl))
            {
                newLinkToCreate = new TermTagNode(parentNodeLevel, RootTermTags_18dic.Count, rootTermTag.InternalCode, rootTermTag.Description);
                TermTagsTree_18dic.Add(parentNodeLevel,
                     new Dictionary<int, TermTagNode> { { rootTermTag.InternalCode, newLinkToCreate } });
            }
            else
            {
                if (!nodesLvl.TryGetValue(rootTermTag.InternalCode, out existingLink))
                {
                    newLinkToCreate = new TermTagNode(parentNodeLevel, RootTermTags_18dic.Count, rootTermTag.InternalCode, rootTermTag.Description);
                    nodesLvl.Add(rootTermTag.InternalCode, newLinkToCreate);
                }
                else
                {
                    newLinkToCreate = existingLink;
                }
            }

            PatternPathsStruct patternPathStruct;
            // One entry per pattern per node. A repeat visit merges instead of replacing: the leaf
            // and optional flags are only ever switched on, and the parent is added to Paths once,
            // so a node reached by several paths of a pattern keeps all of its parents.
            if (!newLinkToCreate.Patterns3Dec.TryGetValue(patternInternalCode, out patternPathStruct))
            {
                if (ParentNode != null)
                {
                    patternPathStruct = new PatternPathsStruct(optionalRestriction, leafNode, new HashSet<TermTagNode> { ParentNode });
                    newLinkToCreate.Patterns3Dec.Add(patternInternalCode, patternPathStruct);
                }
                else
                {
                    patternPathStruct = new PatternPathsStruct(optionalRestriction, leafNode, null);
                    newLinkToCreate.Patterns3Dec.Add(patternInternalCode, patternPathStruct);
                }
            }
            else
            {
                if (leafNode && !patternPathStruct.IsLeafNode)
                {
                    patternPathStruct.IsLeafNode = true;
                }
                if (optionalRestriction && !patternPathStruct.IsOptional)
                {
                    patternPathStruct.IsOptional = true;
                }
                if (ParentNode != null && !patternPathStruct.Paths.Contains(ParentNode))
                {
                    patternPathStruct.Paths.Add(ParentNode);
                }
            }

            // Add restriction of next node
            if (slotNode != null)
            {
                // The first record for a slot node wins; a later call with the same slot node
                // leaves its attached subpattern slots unchanged.
                if (!patternPathStruct.SlotNodes.ContainsKey(slotNode))
                {
                    if (subpatternSLOTNode != null)
                    {
                        patternPathStruct.SlotNodes.Add(slotNode, new HashSet<PatternsTree.SLOTNode> { subpatternSLOTNode });
                    }
                    else
                    {
                        patternPathStruct.SlotNodes.Add(slotNode, new HashSet<PatternsTree.SLOTNode>());
                    }
                }

                // Each time a slot with next slots is linked, the first plain slots of any
                // subpattern among those next slots are handed to
                // AddNextNodeWithoutPatternRestrictions. Through this, a slot placed before a
                // subpattern can be followed by the subpattern's first level while indexing.
                if (slotNode.NextNodes != null && slotNode.NextNodes.Count > 0)
                {
                    TraverseNextNodesAndAppendFirstLeafNextNodes(slotNode);
                }
            }

            // Used when a subpattern node is copied: its slot entries are carried over to the
            // superpattern's entry, tagged with the slot that holds the subpattern when one is
            // given, so indexing can leave the subpattern through that slot's next slots.
            if (slotNodes != null && slotNodes.Count > 0)
            {
                foreach (var node in slotNodes)
                {
                    if (!patternPathStruct.SlotNodes.ContainsKey(node.Key))
                    {
                        // The stored set is copied, so adding the subpattern slot here leaves
                        // the set held by the source node as it was.
                        HashSet<PatternsTree.SLOTNode> subpNodes = new HashSet<PatternsTree.SLOTNode>(node.Value);
                        if (subpatternSLOTNode != null)
                        {
                            subpNodes.Add(subpatternSLOTNode);
                        }
                        patternPathStruct.SlotNodes.Add(node.Key, subpNodes);
                    }
                }
            }

            return newLinkToCreate;
        }

        /// <summary>
        /// Collects the first plain slots of the subpattern named by the restriction, going down
        /// through first slots that are themselves subpatterns. Example: if subpattern P starts
        /// with slot Q restricted to subpattern R, R's first plain slots are collected instead of
        /// Q. An unknown code adds nothing; the set is created on first use and shared across the
        /// recursion.
        /// </summary>
        private void GetLeafFirstSLOTSFromPatternRestriction_Recursive(PatternsTree.SLOTNode restriction, ref HashSet<PatternsTree.SLOTNode> firstNodes)
        {
            if (firstNodes == null)
            {
                firstNodes = new HashSet<PatternsTree.SLOTNode>();
            }

            if (restriction.Pattern_SLOT.PatternRestriction != null && this._tree.Patterns.TryGetValue(restriction.Pattern_SLOT.PatternRestriction.InternalCode, out PatternsTree.PatternNode subPattern) &&
                subPattern.FirstSLOTs != null && subPattern.FirstSLOTs.Count > 0)
            {
                foreach (var slotNode in subPattern.FirstSLOTs)
                {
                    if (slotNode.Pattern_SLOT.PatternRestriction != null)
                    {
                        GetLeafFirstSLOTSFromPatternRestriction_Recursive(slotNode, ref firstNodes);
                    }
                    else
                    {
                        firstNodes.Add(slotNode);
                    }
                }
            }
        }

        /// <summary>
        /// Resolves a repeated pattern to the pattern it repeats, then copies that subpattern level
        /// by level under the parent and returns the collected end nodes; maxDepthFound is set when
        /// the copy reaches the depth limit.
        /// </summary>
        private HashSet<TermTagNode> DrawSubpatternAndGetLeafNodes_18dic_BreadFirst(
            TermTagNode parentNode,
            Pattern subPatternRestriction,
            int superPatternInternalCode,
            ref bool maxDepthFound,
            PatternsTree.SLOTNode subpatternSlotNode)
        {

            if (subPatternRestriction == null)
            {
                throw new ApplicationException("subPatternRestriction must be fulfilled");
            }

            int subPatternInternalCode;
            if (subPatternRestriction.OriginalPatternIfRepetitivePattern > 0)
            {
                subPatternInternalCode = subPatternRestriction.OriginalPatternIfRepetitivePattern;
            }
            else
            {
                subPatternInternalCode = subPatternRestriction.InternalCode;
            }

            HashSet<TermTagNode> ParentLinksFromPreviousLevel = null;
            int parentLevel = 0;
            // Without a parent the set stays null; the recursion treats it as empty, so the
            // subpattern's first level lands on tree level 0.
            if (parentNode != null)
            {
                ParentLinksFromPreviousLevel = new HashSet<TermTagNode> { parentNode };
                parentLevel = parentNode.Level;
            }

            var currentSubpatternLeafNodes = new HashSet<TermTagNode>();

            DrawSubpattern_Recursive_BreadFirst(parentLevel, 0, ParentLinksFromPreviousLevel, subPatternInternalCode, superPatternInternalCode, ref currentSubpatternLeafNodes, ref maxDepthFound, subpatternSlotNode);

            return currentSubpatternLeafNodes;
        }


        /// <summary>
        /// Copies subpattern level L (subpatternLevel) under the given parents. Each node on tree
        /// level L whose entry includes the subpattern is a candidate, whatever its own parents,
        /// and each candidate is linked under each parent for the superpattern; these links are the
        /// parents for level L + 1. Example: two candidates and three parents give six link calls,
        /// but links are keyed by level and root tag, so at most two nodes result.
        /// </summary>
        private void DrawSubpattern_Recursive_BreadFirst(
            int numLevelsBeforeSubpattern,
            int subpatternLevel,
            HashSet<TermTagNode> ParentNodesFromPreviousLevel,
            int subpatternId,
            int superPatternId,
            ref HashSet<TermTagNode> leafNodes,
            ref bool maxDepthFound,
            PatternsTree.SLOTNode subpatternSlotNode)
        {
            if (ParentNodesFromPreviousLevel == null)
            {
                ParentNodesFromPreviousLevel = new HashSet<TermTagNode>();
            }

            PatternsTree.SLOTNode subpatternSLOTNode = null;

            // Search the subpattern node on the root term tags that fulfill the conditions
            HashSet<TermTagNode> newLinks = new HashSet<TermTagNode>();
            var candidatos = new List<TermTagNode>();
            // When the tree has no dictionary for this level at all, the copy stops here and the
            // parents are not added to leafNodes.
            if (TermTagsTree_18dic.TryGetValue(subpatternLevel, out Dictionary<int, TermTagNode> currentLevelNodes))
            {
                bool exists = false;
                foreach (var node in currentLevelNodes.Values)
                {
                    if (node.Patterns3Dec.ContainsKey(subpatternId))
                    {
                        candidatos.Add(node);
                    }
                }

                if (candidatos != null && candidatos.Count > 0)
                {
                    if (!exists)
                    {
                        exists = true;
                    }

                    PatternPathsStruct patternStruct;
                    foreach (var node in candidatos)
                    {
                        node.Patterns3Dec.TryGetValue(subpatternId, out patternStruct);

                        if (ParentNodesFromPreviousLevel != null && ParentNodesFromPreviousLevel.Count > 0)
                        {

                            foreach (var parentLinkFromPreviousLevel in ParentNodesFromPreviousLevel)
                            {
                                // The superpattern's subpattern slot is attached only on the
                                // subpattern's first level and on its end nodes, the two places
                                // where indexing enters and leaves the subpattern; middle levels
                                // carry only the copied slot entries.
                                if (subpatternLevel == 0 || patternStruct.IsLeafNode)
                                {
                                    subpatternSLOTNode = subpatternSlotNode;
                                }
                                else
                                {
                                    subpatternSLOTNode = null;
                                }

                                // The leaf flag is passed as false: subpattern ends are gathered
                                // in leafNodes and become superpattern ends only through the
                                // caller.
                                TermTagNode link = CreateLink_18dic(parentLinkFromPreviousLevel, RootTermTags_18dic[node.TermTagId], superPatternId, patternStruct.IsOptional, false, null, patternStruct.SlotNodes, subpatternSLOTNode);
                                if (patternStruct.IsLeafNode)
                                {
                                    leafNodes.Add(link);
                                }
                                if (!newLinks.Contains(link))
                                {
                                    newLinks.Add(link);
                                }
                            }
                        }
                        else
                        {
                            // With no parent this is the subpattern's first level, which carries the subpattern slot.
                            TermTagNode link = CreateLink_18dic(null, RootTermTags_18dic[node.TermTagId], superPatternId, patternStruct.IsOptional, false, null, patternStruct.SlotNodes, subpatternSlotNode);
                            if (patternStruct.IsLeafNode)
                            {
                                leafNodes.Add(link);
                            }
                            if (!newLinks.Contains(link))
                            {
                                newLinks.Add(link);
                            }
                        }


                    }
                }
                else
                {
                    // There is no more termtags fulfilling the requirements for the Subpattern in this level
                    if (ParentNodesFromPreviousLevel != null)
                    {
                        // A level without candidates means the subpattern ended on the previous
                        // level, so those parents count as end nodes. On the first call with a
                        // parent, this returns that parent itself, and the superpattern continues
                        // from it.
                        foreach (var nodeFromPrevious in ParentNodesFromPreviousLevel)
                        {
                            leafNodes.Add(nodeFromPrevious);
                        }
                    }
                }

                if (exists)
                {
                    // Depth is counted from the superpattern parent's level. Example: a parent on
                    // level 90 and subpattern level 9 give 99, which is not below the limit, so
                    // the copy stops and maxDepthFound is set.
                    if (numLevelsBeforeSubpattern + subpatternLevel < MaxAcceptedDepth - 1)
                    {
                        DrawSubpattern_Recursive_BreadFirst(
                        numLevelsBeforeSubpattern,
                        subpatternLevel + 1,
                        newLinks,
                        subpatternId,
                        superPatternId,
                        ref leafNodes,
                        ref maxDepthFound,
                        subpatternSlotNode);
                    }
                    else
                    {
                        maxDepthFound = true;
                    }

                }
            }
        }

        /// <summary>
        /// Sigue metodo de haberlo hecho de manera interna, con el mismo camino que el que buscamos (no mezcla)
        /// </summary>
        private void DrawSubpattern_Recursive_18dic_DepthFirst(
            TermTagNode ParentTagNode,
            TermTagNode Level0Node,
            int subpatternId,
            int superPatternId,
            ref HashSet<TermTagNode> leafNodes,
            ref int nodesChecked,
            ref int linksCreated,
            ref bool maxDepthFound,
            bool optionalRestriction)
        {
            // Copies one subpattern path depth first: links Level0Node's tag under ParentTagNode
            // for the superpattern, then follows only next-level nodes whose entry for the
            // subpattern lists Level0Node among its parents. The link becomes an end node when no
            // such node exists, when the next level is missing, or when an optional child has no
            // children of its own. At level 99 maxDepthFound is set, and every caller then returns
            // early.
            if (ParentTagNode == null || ParentTagNode.Level < MaxAcceptedDepth - 1)
            {
                TermTagNode link = CreateLink_18dic(ParentTagNode, RootTermTags_18dic[Level0Node.TermTagId], superPatternId, optionalRestriction, false, null, null, null);
                linksCreated++;

                if (link.Level < MaxAcceptedDepth - 1)
                {
                    var nextlevel = Level0Node.Level + 1;

                    if (TermTagsTree_18dic.TryGetValue(nextlevel, out Dictionary<int, TermTagNode> currentLevelNodes))
                    {
                        bool noMorePathsConnecting = false;
                        bool pathExists = false;

                        foreach (var node in currentLevelNodes.Values)
                        {
                            if (node.Level < MaxAcceptedDepth - 1 && node.Patterns3Dec.TryGetValue(subpatternId, out PatternPathsStruct patternStruct) && patternStruct.Paths.Contains(Level0Node))
                            {
                                nodesChecked++;
                                pathExists = true;
                                if (!noMorePathsConnecting && patternStruct.IsOptional)
                                {
                                    noMorePathsConnecting = !CheckIfHasMorePathsContainingThisParent(node, Level0Node, subpatternId);
                                }

                                DrawSubpattern_Recursive_18dic_DepthFirst(link, node, subpatternId, superPatternId, ref leafNodes, ref nodesChecked, ref linksCreated, ref maxDepthFound, patternStruct.IsOptional);
                                if (maxDepthFound)
                                {
                                    return;
                                }
                            }
                        }

                        if (!pathExists)
                        {
                            noMorePathsConnecting = true;
                        }

                        if (noMorePathsConnecting)
                        {
                            leafNodes.Add(link);
                        }
                    }
                    else
                    {
                        leafNodes.Add(link);
                    }

                }
                else
                {
                    maxDepthFound = true;
                }
            }
            else
            {
                maxDepthFound = true;
            }
        }

        /// <summary>
        /// Looks on the level below the given node for a node whose entry for the pattern lists
        /// that node as a parent, and returns true at the first one found; a missing level or no
        /// such node gives false.
        /// </summary>
        private bool CheckIfHasMorePathsContainingThisParent(TermTagNode Level0Node, TermTagNode Parent, int patternId)
        {
            bool retorno = false;

            if (TermTagsTree_18dic.TryGetValue(Level0Node.Level + 1, out Dictionary<int, TermTagNode> currentLevelNodes))
            {
                foreach (var node in currentLevelNodes.Values)
                {
                    bool exists = false;
                    if (node.Patterns3Dec.TryGetValue(patternId, out PatternPathsStruct patternStruct) && patternStruct.Paths.Contains(Level0Node))
                    {
                        if (!exists)
                        {
                            retorno = true;
                        }
                        else
                        {
                            retorno = CheckIfHasMorePathsContainingThisParent(node, Level0Node, patternId);
                        }
                    }

                    if (retorno)
                    {
                        break;
                    }
                }
            }

            return retorno;
        }
        #endregion
        /// <summary>
        /// Maps a tag to the letter of its root tag, with DefaultTermTagCodeReturnValue for a null
        /// tag and NoRootTermTagFound when the root has no letter.
        /// </summary>
        private char GenerateTermTagCode_WeightASC_3dic(Term_Tag RestrictionTermTag)
        {
            char result = DefaultTermTagCodeReturnValue;

            if (RestrictionTermTag != null)
            {
                var RestrictionTermTagRoot = RestrictionTermTag.RootTermTag();
                if (!RootTerm_Tag2Char_18dic.TryGetValue(RestrictionTermTagRoot, out result))
                {
                    result = NoRootTermTagFound;
                }
            }

            return result;
        }

        /// <summary>
        /// Maps a cluster to the letter for one of its terms' tags, using the same cache as
        /// GetRootTerm_Tag_3dic(SemanticItem). The tag is the set's First(); a HashSet has no
        /// defined order, so when the tags fall under different roots the letter depends on
        /// enumeration order.
        /// </summary>
        private char GenerateTermTagCode_WeightASC_3dic(SemanticItem ClusterRestriction)
        {
            char result = DefaultTermTagCodeReturnValue;

            if (ClusterRestriction != null)
            {
                if (!termTagsForCluster_Cache.TryGetValue(ClusterRestriction.InternalCode, out HashSet<Term_Tag> clusterTermTags))
                {
                    clusterTermTags = new HashSet<Term_Tag>();
                    var clusterTerms = ClusterRestriction.Engine.get_TermsByCluster(ClusterRestriction);
                    if (clusterTerms != null && clusterTerms.Count > 0)
                    {
                        foreach (Term term in clusterTerms.Values)
                        {
                            clusterTermTags.Add(term.Kind);
                        }
                    }

                    termTagsForCluster_Cache.Add(ClusterRestriction.InternalCode, clusterTermTags);
                }

                if (clusterTermTags != null && clusterTermTags.Count > 0)
                {
                    result = GenerateTermTagCode_WeightASC_3dic(clusterTermTags.First());
                }
                else
                {
                    result = NoTermsForSemanticCluster;
                }
            }

            return result;
        }

        /// <summary>
        /// Picks the slot's root tag in a fixed order: wildcard flag, tag restriction, cluster
        /// restriction, then the tag of a restricted term. The first restriction present decides
        /// even when it yields no root tag, and that null then becomes the wildcard below.
        /// </summary>
        private Term_Tag GetRootTerm_Tag_3dic(PatternsTree.SLOTNode RestrictionNode)
        {
            Term_Tag result = null;
            if (RestrictionNode != null)
            {
                if (RestrictionNode.Pattern_SLOT.Wildcard)
                {
                    result = TermTagForWildcardFromEngine;
                }
                else if (RestrictionNode.Pattern_SLOT.TermTagRestriction != null)
                {
                    result = GetRootTerm_Tag_3dic(RestrictionNode.Pattern_SLOT.TermTagRestriction);
                }
                else if (RestrictionNode.Pattern_SLOT.SemanticRestriction != null)
                {
                    result = GetRootTerm_Tag_3dic(RestrictionNode.Pattern_SLOT.SemanticRestriction);
                }
                else if (RestrictionNode.Pattern_SLOT.TermRestriction != null)
                {
                    result = GetRootTerm_Tag_3dic(RestrictionNode.Pattern_SLOT.TermRestriction.Kind);
                }
                else
                {
                    result = null;
                }
            }

            if (result == null)
            {
                // A slot with no tag, cluster or term restriction (a name restriction, for
                // example) takes a word of any tag, so it is drawn under the wildcard tag.
                result = TermTagForWildcardFromEngine;
            }

            return result;
        }

        /// <summary>
        /// Root of the given tag, or null for a null tag.
        /// </summary>
        private Term_Tag GetRootTerm_Tag_3dic(Term_Tag RestrictionTermTag)
        {
            Term_Tag result = null;

            if (RestrictionTermTag != null)
            {
                result = RestrictionTermTag.RootTermTag();
            }

            return result;
        }

        /// <summary>
        /// The root tag shared by the tags of the cluster's terms. A cluster whose terms have
        /// several different root tags takes words of each of them, so it gets none and its slot
        /// falls back to the wildcard tag.
        /// </summary>
        private Term_Tag GetRootTerm_Tag_3dic(SemanticItem ClusterRestriction)
        {
            Term_Tag result = null;

            if (ClusterRestriction != null)
            {
                if (!termTagsForCluster_Cache.TryGetValue(ClusterRestriction.InternalCode, out HashSet<Term_Tag> clusterTermTags))
                {
                    clusterTermTags = new HashSet<Term_Tag>();
                    var clusterTerms = ClusterRestriction.Engine.get_TermsByCluster(ClusterRestriction);
                    if (clusterTerms != null && clusterTerms.Count > 0)
                    {
                        foreach (Term term in clusterTerms.Values)
                        {
                            clusterTermTags.Add(term.Kind);
                        }
                    }

                    termTagsForCluster_Cache.Add(ClusterRestriction.InternalCode, clusterTermTags);
                }

                // Example: terms whose tags share one root give one distinct value, which is
                // returned; tags under two different roots give null. An empty set gives zero
                // distinct values and also null, and so does a set whose tags all have null roots.
                if (clusterTermTags != null && clusterTermTags.Select(t => GetRootTerm_Tag_3dic(t)).Distinct().Count() == 1)
                {
                    result = GetRootTerm_Tag_3dic(clusterTermTags.First());
                }
                else
                {
                    result = null;
                }
            }

            return result;
        }

        #endregion

        #region indexado

        /// <summary>
        /// Follows the restrictions of the path level by level and returns whether the pattern path exists
        /// </summary>
        public bool ExistPath(Dictionary<int, Dictionary<int, TermTagNode>> patternsStructure, int patternId, List<Term_Tag> path)
        {
            // Level 0 is always read, and later levels only while every level before matched, so
            // an empty path returns false; reaching a level where the pattern is a leaf is not
            // required.
            var i = 0;
            var pathExists = false;

            // Contains the previous slot nodes with a magnitude of SLOTMustBeMatched. 
            // If not fullfilled at the next iteration, this path will no longer match and the ExistPath method will break at
            // the end of the current iteration returning false as result
            Dictionary<SLOTNode, HashSet<SLOTNode>> slotsNodeChecked = null;         

            while ((i == 0 || pathExists) && i < path.Count)
            {
                // A missing level, a word with no node, or the pattern missing from that node ends
                // the walk with false.
                if (patternsStructure.TryGetValue(i, out Dictionary<int, TermTagNode> nodesLevel))
                {
                    // The node of the word's root tag and the wildcard node of the level are taken
                    // together, so a wildcard path is tried also when an exact node exists.
                    if (TryGetPatternsForTermTag(nodesLevel, path[i], out Dictionary<int, PatternPathsStruct> levelPatterns))
                    {
                        if (levelPatterns.TryGetValue(patternId, out PatternPathsStruct pattern))
                        {
                            // On level 0 slotsNodeChecked is null, so CheckCorrectPath accepts and
                            // passes on all the pattern's slot entries; later levels keep only the
                            // entries that follow those of the level before.
                            pathExists = CheckCorrectPath(slotsNodeChecked, pattern.SlotNodes, out var allSlotNodesChecked);

                            // from i+1, next iteration (if path exists) must be that the restriction for the 
                            // slot nodes included in this level is fulfilled
                            if (slotsNodeChecked != null)
                            {
                                slotsNodeChecked.Clear();
                            }
                            slotsNodeChecked = allSlotNodesChecked;
                        }
                        else
                        {
                            pathExists = false;
                        }
                    }
                    else
                    {
                        pathExists = false;
                    }
                }
                else
                {
                    pathExists = false;
                }
                i++;
            }

            return pathExists;
        }

        /// <summary>
        /// Evaluates the Text snippets and returns a list of the types of patterns supposedly fulfilled
        /// </summary>
        public HashSet<int> HPIA_IndexText(List<Term_Tag> termTags)
        {
            // Matching always starts at word 0: level i of the tree is read for word i, the loop
            // stops after the first level where no candidate survives, and each pattern whose leaf
            // is reached on the way is added. Example: tags [A, B], where A's root node on level 0
            // holds patterns 5 (leaf) and 7 and B's root node on level 1 holds 7 as a leaf with
            // following slots, give {5, 7}. An empty list gives an empty set.
            if (termTags == null)
            {
                throw new ArgumentException("TermTags");
            }

            HashSet<int> fulfilledPatterns = new HashSet<int>();
            bool existPath = false;
            List<TestStruct> fulfillingPatterns = new List<TestStruct>();

            var i = 0;
            while ((i == 0 || existPath) && i < termTags.Count)
            {
                existPath = HPIA_ProcessLevel(i, termTags[i], ref fulfillingPatterns, ref fulfilledPatterns);
                i++;
            }

            return fulfilledPatterns;
        }

        /// <summary>
        /// True when a subpattern slot attached to a current entry is a next slot of the last slot,
        /// which is how a step into a copied subpattern's first level is recognised; null or empty
        /// input gives false.
        /// </summary>
        private bool LastSLOTNodeContainsAnyCurrentNode(SLOTNode LastSLOTNode, HashSet<SLOTNode> CurrentSLOTNodes)
        {
            if (LastSLOTNode != null && CurrentSLOTNodes != null && CurrentSLOTNodes.Count > 0)
            {
                foreach (var slotNode in CurrentSLOTNodes)
                {
                    if (LastSLOTNode.NextNodes.Contains(slotNode))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Decides whether this level's slot entries can follow the previous level's, and returns
        /// the ones that can for the next level. An entry follows when its slot or one of its
        /// attached subpattern slots is a next slot of a previous slot, or, failing both, of a
        /// subpattern slot attached to the previous entry, which covers leaving a subpattern.
        /// Example: previous {S1: {}} with S1 followed by S2, current {S2: {}, S9: {}}, gives true
        /// and {S2: {}}.
        /// </summary>
        private bool CheckCorrectPath(Dictionary<SLOTNode, HashSet<SLOTNode>> LastSlotNodes, Dictionary<SLOTNode, HashSet<SLOTNode>> CurrentNodes, out Dictionary<SLOTNode, HashSet<SLOTNode>> NodesForNextIteration)
        {
            bool result = false;
            NodesForNextIteration = new Dictionary<SLOTNode, HashSet<SLOTNode>>();

            if (LastSlotNodes != null && LastSlotNodes.Count > 0)
            {
                foreach (var lastNode in LastSlotNodes)
                {
                    // if not previously checked (at HPIA_ProcessLevel or ExistPath methods) it will be checked at the next level iteration
                    foreach (var currentNode in CurrentNodes)
                    {
                        if (lastNode.Key.NextNodes.Contains(currentNode.Key) || LastSLOTNodeContainsAnyCurrentNode(lastNode.Key, currentNode.Value))
                        {
                            if (lastNode.Key.NextNodes.Contains(currentNode.Key))
                            {
                                if (!NodesForNextIteration.ContainsKey(currentNode.Key))
                                {
                                    NodesForNextIteration.Add(currentNode.Key, currentNode.Value);
                                }
                            }
                            else
                            {
                                if (!NodesForNextIteration.ContainsKey(currentNode.Key))
                                {
                                    NodesForNextIteration.Add(currentNode.Key, currentNode.Value);
                                }
                            }

                            if (!result)
                            {
                                result = true;
                            }
                        }
                        else if (lastNode.Value != null && lastNode.Value.Count > 0)
                        {
                            foreach (var lastNodeBySubpattern in lastNode.Value)
                            {
                                if ((lastNodeBySubpattern != null && lastNodeBySubpattern.NextNodes.Contains(currentNode.Key)) || LastSLOTNodeContainsAnyCurrentNode(lastNodeBySubpattern, currentNode.Value))
                                {
                                    if (lastNodeBySubpattern.NextNodes.Contains(currentNode.Key))
                                    {
                                        if (!NodesForNextIteration.ContainsKey(currentNode.Key))
                                        {
                                            NodesForNextIteration.Add(currentNode.Key, currentNode.Value);
                                        }
                                    }
                                    else
                                    {
                                        if (!NodesForNextIteration.ContainsKey(currentNode.Key))
                                        {
                                            NodesForNextIteration.Add(currentNode.Key, currentNode.Value);
                                        }
                                    }

                                    if (!result)
                                    {
                                        result = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // it is the first node on the path, is always fulfilled
                result = true;

                // A null or empty CurrentNodes still gives true, with nothing passed on.
                if (CurrentNodes != null && CurrentNodes.Count > 0)
                {
                    foreach (var current in CurrentNodes)
                    {
                        NodesForNextIteration.Add(current.Key, current.Value);
                    }
                }
            }


            return result;
        }

        /// <summary>
        /// The patterns a word can follow on one level: those of the node of the word's root tag
        /// and those of the level's wildcard node (TermTagNode.PatternsTogether). False when the
        /// level has neither node.
        /// </summary>
        private bool TryGetPatternsForTermTag(Dictionary<int, TermTagNode> nodesLevel, Term_Tag termTag, out Dictionary<int, PatternPathsStruct> patterns)
        {
            // Nodes are keyed by root tag codes, so the word's tag is reduced to its root first;
            // either lookup may miss, which leaves that node null for PatternsTogether.
            nodesLevel.TryGetValue(termTag.RootTermTag().InternalCode, out TermTagNode termTagNode);
            nodesLevel.TryGetValue(WILDCARD_NODE_CODE, out TermTagNode wildcardNode);
            patterns = TermTagNode.PatternsTogether(termTagNode, wildcardNode);
            return patterns != null;
        }

        /// <summary>
        /// Advances the candidate patterns by one word. At level 0 with no candidates, it adds one
        /// candidate per pattern found for the word, records those that are already leaves, and
        /// returns true even when none were found. At later levels, a candidate must appear on this
        /// level and pass CheckCorrectPath; survivors get new slot entries and are recorded if this
        /// level is their leaf, and the rest are removed. Returns false when no candidate survives
        /// or the level or word has no node.
        /// </summary>
        private bool HPIA_ProcessLevel(int level, Term_Tag termTag, ref List<TestStruct> fulfillingPatterns, ref HashSet<int> fulfilledPatterns)
        {
            bool maybe_alternativePathOnSameLevel = false;

            // The patterns of the word's root tag node and of the level's wildcard node are taken
            // together, so a word also reaches the wildcard slots.
            if (TermTagsTree_18dic.TryGetValue(level, out Dictionary<int, TermTagNode> nodes) && TryGetPatternsForTermTag(nodes, termTag, out Dictionary<int, PatternPathsStruct> levelPatterns))
            {
                if (fulfillingPatterns.Count > 0)
                {
                    List<TestStruct> removeInThisLevel = new List<TestStruct>();
                    foreach (var pattern in fulfillingPatterns)
                    {
                        // A candidate dropped here stays in fulfilledPatterns if an earlier level
                        // already recorded it.
                        if (levelPatterns.TryGetValue(pattern.PatternId, out var patternDef))
                        {
                            if (CheckCorrectPath(pattern.LastSlotNodes, patternDef.SlotNodes, out var nodesForNextIteration))
                            {
                                pattern.LastSlotNodes = nodesForNextIteration;

                                if (patternDef.IsLeafNode)
                                {
                                    fulfilledPatterns.Add(pattern.PatternId);
                                }

                                if (!maybe_alternativePathOnSameLevel)
                                {
                                    maybe_alternativePathOnSameLevel = true;
                                }
                            }
                            else
                            {
                                removeInThisLevel.Add(pattern);
                            }
                        }
                        else
                        {
                            removeInThisLevel.Add(pattern);
                        }
                    }

                    // Removal waits until the loop ends, since removing from the list while
                    // enumerating it would throw.
                    if (removeInThisLevel.Count > 0)
                    {
                        foreach (var pattern in removeInThisLevel)
                        {
                            fulfillingPatterns.Remove(pattern);
                        }
                        removeInThisLevel.Clear();
                    }
                }
                else if (level == 0)
                {
                    if (levelPatterns.Count > 0)
                    {
                        foreach (var pattern in levelPatterns)
                        {
                            if (pattern.Value.IsLeafNode) { fulfilledPatterns.Add(pattern.Key); }

                            // Each candidate starts with all slot entries of this level, which the
                            // next level filters through CheckCorrectPath.
                            fulfillingPatterns.Add(new TestStruct(pattern.Key, pattern.Value.SlotNodes));
                        }
                    }
                    maybe_alternativePathOnSameLevel = true;
                }
            }

            return maybe_alternativePathOnSameLevel;
        }


        #endregion
    }
}
