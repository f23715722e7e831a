/*
 * Turns the pattern matches recorded in an AuthoringInfo into RSHP objects with KE members inside
 * an Artifact, and optionally into standalone occurrence KEs for input terms. Callers enter
 * through GenerateRSHPsAndOccurrences, GenerateOnlyRSHPs or GenerateOnlyOccurrences. The RSHP path
 * walks each fulfilled pattern occurrence, narrows every side of each RSHP template to an index
 * interval of the SLOT stack, resolves the InputInfo behind that side and builds the RSHP through
 * CreateRSHP and CreateKE. Two fields carry state between these steps: RSHPsProducedInternally
 * collects each RSHP as it is created, and KEsFromRSHPs records every InputInfo already placed in
 * an RSHP. Occurrence generation skips the InputInfos in KEsFromRSHPs, so within one call RSHP
 * generation must run before occurrences.
 */
namespace Cake.Indexer.PatternsTree
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using Cake.Engine;
    using Cake.Engine.Enums;

    public class RelationshipsGenerator
    {
        /// <summary>
        /// Engine used in three places: its Semantics_LinguisticRSHP is the fallback RSHP kind, its
        /// Semantics_AssociationType is the kind of same-side RSHPs, and it loads or creates
        /// unclassified terms in its WorkingLanguage.
        /// </summary>
        private CAKEEngine LocalEngine;

        /// <summary>
        /// Source of pattern weights (GetWeightUsed), of the extensions keyed by pattern internal
        /// code, and of the AllSubPatternsOfAPattern sets that decide which stack SLOTs belong to a
        /// sub-pattern.
        /// </summary>
        private PatternsTree PatternsTree;

        /// <summary>
        /// Configuration read on every call. It switches RSHP and occurrence generation on or off,
        /// sets whether the verb term's RSHP type outranks the SLOT's semantic kind, and enables
        /// same-side RSHPs, unclassified terms and generic numbers. Its ClassifiableTags decide
        /// which term tags may become occurrences.
        /// </summary>
        private IndexerConfiguration IndexConfiguration;

        /// <summary>
        /// Every RSHP built by CreateRSHP is appended here while InsertFormalizationsInInputInfo is
        /// set, and DiscardRSHP takes it out again. GenerateRSHP clears the list at its start and
        /// returns this same instance, so after each template the list holds only the RSHPs that
        /// template kept, plus any same-side RSHPs.
        /// </summary>
        private List<RSHP> RSHPsProducedInternally;

        /// <summary>
        /// Maps each InputInfo that fed a KE to the first RSHP that used it; later RSHPs reusing
        /// that InputInfo do not overwrite the entry. GenerateOccurrences skips every key found
        /// here. RemoveKEsFromRSHP expects the entries of the newest RSHP to be the last ones in
        /// enumeration order.
        /// </summary>
        private Dictionary<InputInfo, RSHP> KEsFromRSHPs = new Dictionary<InputInfo, RSHP>();

        /// <summary>
        /// Never changed in the shown code, so it stays true. It gates the append in CreateRSHP and
        /// is passed to the same-side generator as its rememberRshpsByPattern argument.
        /// </summary>
        private bool InsertFormalizationsInInputInfo = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="RelationshipsGenerator"/> class.
        /// </summary>
        public RelationshipsGenerator(CAKEEngine Engine, PatternsTree ThePatternsTree, IndexerConfiguration IndexerConfiguration)
        {
            // All setup is delegated to Init. Init is internal, so the assembly can call it again
            // later to rebind the same generator to another engine, tree or configuration.
            this.Init(Engine, ThePatternsTree, IndexerConfiguration);
        }

        /// <summary>
        /// Gets or sets the list that will hold the RSHPs produced by all the indexing process
        /// </summary>
        private Dictionary<int, List<RSHP>> RSHPsInPattern = new Dictionary<int, List<RSHP>>();

        /// <summary>
        /// Binds the generator to the engine, the patterns tree and the indexer configuration to use
        /// </summary>
        internal void Init(CAKEEngine Engine, PatternsTree ThePatternsTree, IndexerConfiguration IndexerConfiguration)
        {
            this.LocalEngine = Engine;
            this.PatternsTree = ThePatternsTree;
            this.IndexConfiguration = IndexerConfiguration;
            // A new list replaces any earlier one, so RSHPs collected before a rebind are no
            // longer referenced by this generator.
            this.RSHPsProducedInternally = new List<RSHP>();
        }

        /// <summary>
        /// Clears the RSHPs produced internally
        /// </summary>
        public void Clear()
        {
            // Only the produced-RSHP list is emptied. KEsFromRSHPs and the per-pattern lists keep
            // their content until one of the GenerateOnly methods resets them.
            this.RSHPsProducedInternally.Clear();
        }

        #region Public Methods

        /// <summary>
        /// Clean the inter patterns structures holding intermediate data
        /// </summary>
        private void CleanInterPatternStructures()
        {
            // Each inner list is emptied before the dictionary is cleared, so any reference to one
            // of these lists held elsewhere also sees it empty.
            foreach (List<RSHP> lstRSHPsInPattern in this.RSHPsInPattern.Values)
            {
                lstRSHPsInPattern.Clear();
            }

            this.RSHPsInPattern.Clear();
        }

        /// <summary>
        /// Adds an RSHP that belongs to a Pattern that has been fulfilled by the input analyzer
        /// This RSHP must be considered to be evaluated by the internal phrases logic associated to a complex Pattern
        /// </summary>
        /// <param name="oRSHP">RSHP to be added</param>
        /// <param name="oPattern">Pattern in which we need to add this RSHP</param>
        private void AddRSHPToPatternStructures(RSHP oRSHP, Pattern oPattern)
        {
            // A null RSHP or a null pattern is ignored without error.
            if (oRSHP != null && oPattern != null)
            {
                List<RSHP> lstRSHPsInPattern = null;

                // Lists are keyed by the pattern's InternalCode and created on first use. Adding
                // the same RSHP twice stores it twice, because List allows duplicates.
                if (this.RSHPsInPattern.ContainsKey(oPattern.InternalCode))
                {
                    lstRSHPsInPattern = this.RSHPsInPattern[oPattern.InternalCode];
                }
                else
                {
                    lstRSHPsInPattern = new List<RSHP>();
                    this.RSHPsInPattern.Add(oPattern.InternalCode, lstRSHPsInPattern);
                }

                lstRSHPsInPattern.Add(oRSHP);
            }
        }

        /// <summary>
        /// Generates complex Relationships from the Pattern found (NLP)
        /// </summary>
        /// <returns>a Cake Artifact that contains generated relationships</returns>
        public Artifact GenerateRSHPsAndOccurrences(AuthoringInfo IndexInfo, Artifact ArtifactToUse, bool DeleteArtifactContent, ref bool MustGenerateSummary)
        {
            // This generate Occurrences
            if (this.IndexConfiguration.GenerateRSHPs)
            {
                //// This generates RSHPs and RSHPs according to Occurrences
                this.GenerateOnlyRSHPs(IndexInfo, ArtifactToUse, DeleteArtifactContent, ref MustGenerateSummary);
            }
            else if (DeleteArtifactContent)
            {
                // Content is deleted here only when RSHP generation is off. When it is on,
                // GenerateOnlyRSHPs deletes it itself, after clearing its structures. When RSHP
                // generation is off, KEsFromRSHPs is not reset on this path, so the occurrence
                // step sees the entries left by the last reset.
                ArtifactToUse.DeleteContents();
            }

            //// An easier algorithm for just Occurrences
            if (this.IndexConfiguration.GenerateOccurrences)
            {
                // Occurrences come after RSHPs, so every InputInfo already used as a KE of an RSHP
                // is listed in KEsFromRSHPs and gets no separate occurrence.
                this.GenerateOccurrences(IndexInfo.InputPhrase, ArtifactToUse);
            }

            // The artifact returned is the one the caller passed in. An artifact returned by an
            // extension inside GenerateRSHPs replaces only that method's local parameter.
            return ArtifactToUse;
        }

        /// <summary>
        /// Generates complex Relationships from the Pattern found (NLP)
        /// </summary>
        /// <returns>a Cake Artifact that contains generated relationships</returns>
        public Artifact GenerateOnlyRSHPs(AuthoringInfo IndexInfo, Artifact ArtifactToUse, bool DeleteArtifactContent, ref bool MustGenerateSummary)
        {
            // Both per-call structures are reset before anything is built, so claims and InputInfo
            // entries from an earlier phrase cannot block this one.
            this.CleanInterPatternStructures();
            // Clearing the map here means an InputInfo consumed in a previous call can be used
            // again, and can become an occurrence again.
            this.KEsFromRSHPs.Clear();

            if (DeleteArtifactContent)
            {
                // Deletion follows the reset and comes before generation, so the new RSHPs are the
                // only content created in this call.
                ArtifactToUse.DeleteContents();
            }

            //// This generates RSHPs and RSHPs according to Occurrences
            if (this.IndexConfiguration.GenerateRSHPs)
            {
                // Simple valid patterns are processed first and complex ones second. Both passes
                // share KEsFromRSHPs and the MustGenerateSummary flag, so an InputInfo used by a
                // simple pattern stays recorded while the complex patterns run.
                this.GenerateRSHPs(IndexInfo, ArtifactToUse, ref MustGenerateSummary, IndexInfo.ValidPatterns);
                // Complex patterns go through the same GenerateRSHPs loop once their per-pattern
                // AuthoringInfo part has been dropped.
                this.GenerateRSHPsForComplexPatterns(IndexInfo, ArtifactToUse, ref MustGenerateSummary, IndexInfo.ValidComplexPatterns);
            }

            return ArtifactToUse;
        }

        /// <summary>
        /// Generates the Occurrences found in the input
        /// </summary>
        /// <returns>a Cake Artifact that contains generated occurrences</returns>
        public Artifact GenerateOnlyOccurrences(AuthoringInfo IndexInfo, Artifact ArtifactToUse, bool DeleteArtifactContent)
        {
            // The same reset as the RSHP path. With the map empty, every classifiable InputInfo of
            // the phrase can become an occurrence, including those used by RSHPs in earlier calls.
            this.CleanInterPatternStructures();
            this.KEsFromRSHPs.Clear();

            if (DeleteArtifactContent)
            {
                ArtifactToUse.DeleteContents();
            }

            //// This generates Occurrences
            if (this.IndexConfiguration.GenerateOccurrences)
            {
                // Occurrences are built from the whole InputPhrase; no pattern information is read
                // on this path.
                this.GenerateOccurrences(IndexInfo.InputPhrase, ArtifactToUse);
            }

            return ArtifactToUse;
        }

        #endregion

        #region Functions for complex Input operation with IndexInfo
        /// <summary>
        /// Function to generate the RSHPs that could be included in a summary result
        /// </summary>
        private void GenerateRSHPs(AuthoringInfo IndexInfo, Artifact ArtifactToUse, ref bool MustGenerateSummary, Dictionary<int, List<RestrictionInfo>> ValidPatternsToStudy)
        {
            // The three nested guards make the method a no-op when the info, the patterns or the
            // artifact is null. MustGenerateSummary is then left unchanged.
            if (IndexInfo != null)
            {
                if (ValidPatternsToStudy != null)
                {
                    if (ArtifactToUse != null)
                    {
                        Pattern ActualPatternFulfilled = null;
                        Stack<SLOTNodeAndInputInfo> ValidSLOTsStackClone = null;

                        // The containment tree of all occurrences is built once per call. Its
                        // keys, such as "004-012-30" for start 4, end 12 and weight 30, are how
                        // AssignStartAndEndIndexToRSHPSide finds the direct sub-patterns of one
                        // occurrence.
                        Dictionary<string, List<RestrictionInfo>> ValidPatternsAndItsFirstLevelSubPatterns = this.BuildValidPatternsAsTree(ValidPatternsToStudy);

                        // ElementAt walks the weights from the last enumerated entry back to the
                        // first. Each step re-enumerates the dictionary from its start.
                        for (int index = ValidPatternsToStudy.Count - 1; index >= 0; index += -1)
                        {
                            KeyValuePair<int, List<RestrictionInfo>> WeightOfThePatternToAnalyzeForSubPatterns = ValidPatternsToStudy.ElementAt(index);

                            List<RestrictionInfo> PatternsToAnalyze = WeightOfThePatternToAnalyzeForSubPatterns.Value;

                            // Each RestrictionInfo is one occurrence of a fulfilled pattern. It
                            // carries its own clone of the SLOT stack and the interval it covers.
                            foreach (RestrictionInfo WithFulfiledInfo in PatternsToAnalyze)
                            {
                                ValidSLOTsStackClone = WithFulfiledInfo.ValidSLOTsStackClone;
                                ActualPatternFulfilled = WithFulfiledInfo.PatternFulfilled;

                                // An occurrence whose pattern is null or has no engine produces no
                                // RSHP, and its extensions are not invoked either.
                                if (ActualPatternFulfilled != null && ActualPatternFulfilled.Engine != null)
                                {
                                    // Each inner list is one RSHP template: the left, right and
                                    // verb sides that a single RSHP of this pattern is made from.
                                    ReadOnlyCollection<List<Pattern_SLOT_RSHP_Info>> RSHP_GeneratedByThePattern = ActualPatternFulfilled.RSHPsToGenerate();

                                    // To generate RSHPs is the Pattern has Embedded Pattern Information
                                    if (RSHP_GeneratedByThePattern != null && RSHP_GeneratedByThePattern.Count > 0 && ArtifactToUse != null)
                                    {
                                        foreach (List<Pattern_SLOT_RSHP_Info> OneRSHP_GeneratedByThePattern in RSHP_GeneratedByThePattern)
                                        {
                                            // GenerateRSHP returns the RSHPsProducedInternally
                                            // instance itself, so this assignment keeps the same
                                            // list. Its contents are only what this template
                                            // produced, because GenerateRSHP clears the list
                                            // before it starts.
                                            this.RSHPsProducedInternally = GenerateRSHP(OneRSHP_GeneratedByThePattern, ValidPatternsToStudy, ActualPatternFulfilled, ArtifactToUse, ValidSLOTsStackClone, ValidPatternsAndItsFirstLevelSubPatterns, WithFulfiledInfo);

                                            #region Summary

                                            // Only patterns marked Summary pass their RSHPs to
                                            // AppendGeneratedRshps.
                                            if (ActualPatternFulfilled.Summary && RSHPsProducedInternally != null && RSHPsProducedInternally.Count > 0)
                                            {
                                                WithFulfiledInfo.AppendGeneratedRshps(RSHPsProducedInternally);
                                                // The ref flag is only ever raised, never lowered. A
                                                // caller that reuses one variable across phrases has
                                                // to reset it itself.
                                                if (!MustGenerateSummary)
                                                {
                                                    MustGenerateSummary = true;
                                                }
                                            }

                                            #endregion

                                            #region RSHPsInPattern
                                            if (RSHPsProducedInternally != null && RSHPsProducedInternally.Count > 0)
                                            {
                                                // Every non-empty result is attached to the
                                                // occurrence, whether or not the pattern is a
                                                // summary pattern.
                                                WithFulfiledInfo.AppendRSHPs(RSHPsProducedInternally);

                                                foreach (RSHP TheRSHP in RSHPsProducedInternally)
                                                {
                                                    // Each RSHP records the pattern of the occurrence
                                                    // that produced it. For same-side RSHPs this is also
                                                    // the pattern of the template being processed.
                                                    TheRSHP.PatternThatProducesThisRSHP = WithFulfiledInfo.PatternFulfilled;
                                                }

                                                // The list is emptied after it has been attached, so
                                                // the next template or occurrence starts from
                                                // nothing.
                                                RSHPsProducedInternally.Clear();
                                            }
                                            #endregion
                                        }
                                    }

                                    #region Extensions

                                    IO_Extension Extension;
                                    string DataResult = null;

                                    // The extension registered under this pattern's code runs
                                    // first. The artifact it returns replaces ArtifactToUse for
                                    // the rest of this loop.
                                    if (this.PatternsTree.Extension_At_Pattern_Level.TryGetValue(ActualPatternFulfilled.InternalCode, out Extension))
                                    {
                                        if (Extension != null)
                                        {
                                            ArtifactToUse = Extension.InvokeExternalLibrary(IndexInfo, ArtifactToUse, ref DataResult);
                                        }
                                    }

                                    // The ref result is reset to null so the general extension
                                    // does not receive the data produced by the pattern-specific
                                    // one.
                                    Extension = null;
                                    DataResult = null;
                                    // The extension stored under key 0 runs after every fulfilled
                                    // pattern that has an engine, following any pattern-specific
                                    // extension.
                                    if (this.PatternsTree.Extension_At_Pattern_Level.TryGetValue(0, out Extension))
                                    {
                                        if (Extension != null)
                                        {
                                            ArtifactToUse = Extension.InvokeExternalLibrary(IndexInfo, ArtifactToUse, ref DataResult);
                                        }
                                    }

                                    #endregion
                                }
                            }
                        }

                        #region Clean

                        // The inner lists are emptied before the map is dropped. These are the
                        // RestrictionInfo lists built for this call; the RestrictionInfo objects
                        // themselves are not touched.
                        if (ValidPatternsAndItsFirstLevelSubPatterns != null)
                        {
                            foreach (List<RestrictionInfo> Item in ValidPatternsAndItsFirstLevelSubPatterns.Values)
                            {
                                Item.Clear();
                            }

                            ValidPatternsAndItsFirstLevelSubPatterns.Clear();
                            ValidPatternsAndItsFirstLevelSubPatterns = null;
                        }
                        #endregion
                    }
                }
            }
        }

        /// <summary>
        /// Function to just store the positions the the RSHP in wich the complex pattern will be generating it is not generated
        /// </summary>
        private void GenerateRSHPsForComplexPatterns(AuthoringInfo IndexInfo, Artifact ArtifactToUse, ref bool MustGenerateSummary, Dictionary<int, Tuple<List<RestrictionInfo>, Dictionary<int, List<AuthoringInfo>>>> ValidComplexPatternsToStudy)
        {
            // Any null argument makes the complex pass a no-op.
            if (IndexInfo != null && ValidComplexPatternsToStudy != null && ArtifactToUse != null)
            {
                // A plain weight-to-occurrences view is needed because GenerateRSHPs takes no
                // AuthoringInfo groups.
                Dictionary<int, List<RestrictionInfo>> ValidComplexPatternsToStudyWithoutAuthorInfo = new Dictionary<int, List<RestrictionInfo>>();

                foreach (KeyValuePair<int, Tuple<List<RestrictionInfo>, Dictionary<int, List<AuthoringInfo>>>> Element in ValidComplexPatternsToStudy)
                {
                    // Only Item1, the occurrences, is kept. The AuthoringInfo dictionary in Item2
                    // is not read by this class. Keys are copied as they are, so weights stay the
                    // same.
                    ValidComplexPatternsToStudyWithoutAuthorInfo.Add(Element.Key, Element.Value.Item1);
                }

                // The complex pass reuses the simple loop with the same artifact and summary flag,
                // so its RSHPs follow the same rules.
                GenerateRSHPs(IndexInfo, ArtifactToUse, ref MustGenerateSummary, ValidComplexPatternsToStudyWithoutAuthorInfo);
            }
        }
        #endregion

        #region RSHP Functions

        /// <summary>
        /// Generates the RSHPs described by the sides of a fulfilled Pattern
        /// </summary>
        /// <param name="RSHPSides">List of Cake term associatons by each side of RSHP</param>
        /// <param name="ValidPatterns">The valid Patterns grouped by weight</param>
        /// <param name="ThePatternFulfilled">The Pattern that has been fulfilled</param>
        /// <param name="oArt">The Artifact in which the RSHPs are created</param>
        /// <param name="ValidSLOTsStackClone">The stack of SLOTs travelled by the Pattern</param>
        /// <param name="ValidPatternsAndItsFirstLevelSubPatterns">The valid Patterns with their first level subPatterns</param>
        /// <param name="PatternOccurrence">The occurrence of the fulfilled Pattern</param>
        /// <returns>The RSHPs produced</returns>
        private List<RSHP> GenerateRSHP(List<Pattern_SLOT_RSHP_Info> RSHPSides, Dictionary<int, List<RestrictionInfo>> ValidPatterns, Pattern ThePatternFulfilled, Artifact oArt, Stack<SLOTNodeAndInputInfo> ValidSLOTsStackClone, Dictionary<string, List<RestrictionInfo>> ValidPatternsAndItsFirstLevelSubPatterns, RestrictionInfo PatternOccurrence)
        {
            // The shared list is cleared on entry. Every RSHP created below is appended to it by
            // CreateRSHP, and DiscardRSHP removes the rejected ones, so what is returned is what
            // survived.
            this.RSHPsProducedInternally.Clear();

            // With no sides or no artifact, the cleared list is returned empty and the stack flags
            // are left untouched.
            if (RSHPSides != null && RSHPSides.Count > 0 && oArt != null)
            {
                // Stays 0 and is passed on only to the same-side generator.
                int PhraseNumber = 0;

                // Only sides that pass the weight check below enter these three lists, grouped by
                // the role of their SLOT.
                List<Pattern_SLOT_RSHP_Info> lstRelationshipBuilderInfoRight = new List<Pattern_SLOT_RSHP_Info>();
                List<Pattern_SLOT_RSHP_Info> lstRelationshipBuilderInfoLeft = new List<Pattern_SLOT_RSHP_Info>();
                List<Pattern_SLOT_RSHP_Info> lstRelationshipBuilderInfoVerb = new List<Pattern_SLOT_RSHP_Info>();
                RSHP oRSHP = null;

                // Count the left and right KEs actually created, so an RSHP holding nothing but
                // its verb can be discarded.
                int generatedLeftKEs = 0;
                int generatedRightKEs = 0;

                // Set once both a left and a right role have been seen among the sides, whatever
                // their weight check. It then requires both role lists to be non-empty before an
                // RSHP is built.
                bool IsSAEPLInformation = false;
                bool IsLeftFound = false;
                bool IsRightFound = false;

                InputInfo LeftInputInfo = null;
                InputInfo RightInputInfo = null;
                InputInfo VerbInputInfo = null;

                SortedList<int, Tuple<Pattern_SLOT_RSHP_Info, List<InputInfo>>> LeftInputInfoListSortedByConceptOrder = null;
                SortedList<int, Tuple<Pattern_SLOT_RSHP_Info, List<InputInfo>>> RightInputInfoListSortedByConceptOrder = null;

                #region Is Negative RSHP?

                // Raised when any left or right InputInfo is a negation term. The negation itself
                // becomes no KE; it only marks the RSHP Negative.
                bool IsNegativeRSHP = false;

                #endregion Is Negative RSHP?

                #region Check for Repetitive SLOTS and Generate Cartesian Product Of Them

                // These two flags are ORed over all sides: one repetitive side sends the whole
                // template down the multi-InputInfo path, and one cartesian side makes
                // ProduceTheRSHPs multiply the groups.
                bool isRepetitiveRshpFalseSLOT = false;
                bool isGeneratingCartesianProductOfRepetitiveSLOT = false;
                bool isSLOTOutOfBoundriesOfPattern = false;

                int WeightToUse = 0;

                #endregion Check for Repetitive SLOTS and Generate Cartesian Product Of Them

                foreach (Pattern_SLOT_RSHP_Info RSHPSide in RSHPSides)
                {
                    // Positioning has to happen before any lookup, because GetInputInfo searches
                    // the stack only between the StartIndexInStack and EndIndexInStack written
                    // here. The call also marks claimed sub-pattern occurrences.
                    this.AssignStartAndEndIndexToRSHPSide(RSHPSide, ValidPatternsAndItsFirstLevelSubPatterns, PatternOccurrence);

                    // A side with no sub-pattern restriction is always kept. Despite its name, a
                    // true isSLOTOutOfBoundriesOfPattern means the side goes into its role list.
                    if (RSHPSide.PatternSLOT.PatternRestriction == null)
                    {
                        isSLOTOutOfBoundriesOfPattern = true;
                    }
                    else
                    {
                        // A side restricted to a sub-pattern is kept only when that sub-pattern's
                        // weight is among the valid patterns studied in this pass. Its role still
                        // counts towards IsLeftFound and IsRightFound either way.
                        WeightToUse = this.PatternsTree.GetWeightUsed(RSHPSide.PatternSLOT.PatternRestriction);

                        if (ValidPatterns.ContainsKey(WeightToUse))
                        {
                            isSLOTOutOfBoundriesOfPattern = true;
                        }
                        else
                        {
                            isSLOTOutOfBoundriesOfPattern = false;
                        }
                    }

                    // Sides whose role is neither left, right nor verb never enter a list. They
                    // still feed the repetitive and cartesian flags.
                    if (RSHPSide.RoleOfTheSLOT.IsLeft())
                    {
                        IsLeftFound = true;

                        if (IsRightFound)
                        {
                            IsSAEPLInformation = true;
                        }

                        if (isSLOTOutOfBoundriesOfPattern)
                        {
                            lstRelationshipBuilderInfoLeft.Add(RSHPSide);
                        }
                    }
                    else if (RSHPSide.RoleOfTheSLOT.IsRight())
                    {
                        IsRightFound = true;

                        if (IsLeftFound)
                        {
                            IsSAEPLInformation = true;
                        }

                        if (isSLOTOutOfBoundriesOfPattern)
                        {
                            lstRelationshipBuilderInfoRight.Add(RSHPSide);
                        }
                    }
                    else if (RSHPSide.RoleOfTheSLOT.IsVerb())
                    {
                        if (isSLOTOutOfBoundriesOfPattern)
                        {
                            lstRelationshipBuilderInfoVerb.Add(RSHPSide);
                        }
                    }

                    if (RSHPSide.RepetitiveRshpOfTheSLOT)
                    {
                        isRepetitiveRshpFalseSLOT = true;
                    }

                    if (RSHPSide.GenerateCartesianProductForRepetitiveSLOT)
                    {
                        isGeneratingCartesianProductOfRepetitiveSLOT = true;
                    }
                }

                bool RotateKEsDueToVerbSemantics = false;

                #region Build a Simple Relationship

                // An RSHP is built only when exactly one verb side survives. With zero or several,
                // only the same-side step below can create anything.
                if (lstRelationshipBuilderInfoVerb.Count == 1)
                {
                    bool IsNonExistingVerb = false;

                    // Every role that was seen must keep at least one side, and both must when
                    // left and right were both seen. Example: a left and a right side are present,
                    // but the right sub-pattern's weight is not valid. The right list is then
                    // empty, the first clause fails and no RSHP is built.
                    if ((!IsSAEPLInformation || (lstRelationshipBuilderInfoLeft.Count > 0 && lstRelationshipBuilderInfoRight.Count > 0)) && (!IsLeftFound || (lstRelationshipBuilderInfoLeft.Count > 0)) && (!IsRightFound || (lstRelationshipBuilderInfoRight.Count > 0)))
                    {
                        // For a verb whose role is non-existing, the verb term comes from the
                        // SLOT, and the rotation flag is then applied to the left and right KEs.
                        IsNonExistingVerb = lstRelationshipBuilderInfoVerb[0].RoleOfTheSLOT.IsNonExisting();

                        // The verb InputInfo is resolved once and reused by both the single and
                        // the repetitive branch.
                        VerbInputInfo = this.GetInputInfo(lstRelationshipBuilderInfoVerb[0], ValidSLOTsStackClone);

                        // To handle that kind of RSHPs
                        if (!isRepetitiveRshpFalseSLOT)
                        {
                            // Creates the RSHP together with its verb KE.
                            // RotateKEsDueToVerbSemantics comes back true when the kind rotates
                            // but its root kind does not.
                            oRSHP = this.CreateRSHPSide(oArt, lstRelationshipBuilderInfoVerb[0], VerbInputInfo, out RotateKEsDueToVerbSemantics);

                            if (oRSHP != null)
                            {
                                foreach (Pattern_SLOT_RSHP_Info oRSHPInfo in lstRelationshipBuilderInfoLeft)
                                {
                                    LeftInputInfo = this.GetInputInfo(oRSHPInfo, ValidSLOTsStackClone);

                                    // A negation InputInfo marks the RSHP negative and is not
                                    // counted, so a side made only of negations leaves its counter
                                    // at 0.
                                    if (LeftInputInfo != null && LeftInputInfo.InputTerm != null && LeftInputInfo.InputTerm.IsANegation)
                                    {
                                        IsNegativeRSHP = true;
                                    }
                                    else if (this.CreateKESide(oRSHP, ThePatternFulfilled, LeftInputInfo, true, oRSHPInfo, RotateKEsDueToVerbSemantics && IsNonExistingVerb) != null)
                                    {
                                        generatedLeftKEs++;
                                    }
                                }

                                foreach (Pattern_SLOT_RSHP_Info oRSHPInfo in lstRelationshipBuilderInfoRight)
                                {
                                    RightInputInfo = this.GetInputInfo(oRSHPInfo, ValidSLOTsStackClone);

                                    if (RightInputInfo != null && RightInputInfo.InputTerm != null && RightInputInfo.InputTerm.IsANegation)
                                    {
                                        IsNegativeRSHP = true;
                                    }
                                    else if (this.CreateKESide(oRSHP, ThePatternFulfilled, RightInputInfo, false, oRSHPInfo, RotateKEsDueToVerbSemantics && IsNonExistingVerb) != null)
                                    {
                                        generatedRightKEs++;
                                    }
                                }

                                // Negative is set even when the RSHP is discarded just below.
                                oRSHP.Negative = IsNegativeRSHP;
                            }

                            // Example: the left side yields one KE and the right InputInfo is a
                            // negation, so the counts are 1 and 0 and IsNegativeRSHP is true. The
                            // RSHP is kept as negative unless the pattern sets
                            // DoNotFormalizeRSHPsIfNegative. With 0 and 0 it is always discarded.
                            // The single & evaluates both operands, which gives the same result as
                            // && for booleans.
                            if ((generatedLeftKEs == 0 && generatedRightKEs == 0) || (ThePatternFulfilled.DoNotFormalizeRSHPsIfNegative & IsNegativeRSHP))
                            {
                                this.DiscardRSHP(oRSHP);
                            }
                        }
                        else
                        {
                            int Counter = 1;

                            foreach (Pattern_SLOT_RSHP_Info oRSHPInfo in lstRelationshipBuilderInfoLeft)
                            {
                                // GetInputInfos files the InputInfos under the side's concept
                                // order. A repetitive side contributes every matching stack
                                // element, so one concept order can hold several InputInfos.
                                this.GetInputInfos(oRSHPInfo, ValidSLOTsStackClone, ref LeftInputInfoListSortedByConceptOrder);

                                Counter++;
                            }

                            Counter = 1;

                            foreach (Pattern_SLOT_RSHP_Info oRSHPInfo in lstRelationshipBuilderInfoRight)
                            {
                                this.GetInputInfos(oRSHPInfo, ValidSLOTsStackClone, ref RightInputInfoListSortedByConceptOrder);

                                Counter++;
                            }

                            // ProduceTheRSHPs is called when at least one side found something; a
                            // null list means that side found nothing at all.
                            if (LeftInputInfoListSortedByConceptOrder != null || RightInputInfoListSortedByConceptOrder != null)
                            {
                                this.ProduceTheRSHPs(oArt, LeftInputInfoListSortedByConceptOrder, RightInputInfoListSortedByConceptOrder, lstRelationshipBuilderInfoVerb[0], VerbInputInfo, isGeneratingCartesianProductOfRepetitiveSLOT);
                            }

                            if (LeftInputInfoListSortedByConceptOrder != null)
                            {
                                // ToList copies the values first, and the inner lists are then
                                // emptied so their InputInfos are released once ProduceTheRSHPs is
                                // done with them.
                                foreach (List<InputInfo> Element in LeftInputInfoListSortedByConceptOrder.Values.Select(v => v.Item2).ToList())
                                {
                                    Element.Clear();
                                }

                                LeftInputInfoListSortedByConceptOrder.Clear();
                            }

                            if (RightInputInfoListSortedByConceptOrder != null)
                            {
                                foreach (List<InputInfo> Element in RightInputInfoListSortedByConceptOrder.Values.Select(v => v.Item2).ToList())
                                {
                                    Element.Clear();
                                }

                                RightInputInfoListSortedByConceptOrder.Clear();
                            }
                        }
                    }
                }

                #endregion Build a Simple Relationship

                #region RSHPs From Same Sides

                // Same-side RSHPs are attempted for every template, including when no verb RSHP
                // was built or when it was discarded. They use only the sides that passed the
                // weight check.
                if (this.IndexConfiguration.GenerateRSHPsBetweenSameSide)
                {
                    // To generate relations From Same Sides elements

                    this.GenerateRSHPFromSameSideElements(this.InsertFormalizationsInInputInfo, lstRelationshipBuilderInfoLeft, lstRelationshipBuilderInfoRight, oArt, ThePatternFulfilled, PhraseNumber, ValidSLOTsStackClone);
                }

                #endregion RSHPs From Same Sides

                #region Clean behaviors

                // Clean The Pointers To the stack that are not needed anymore
                CleanStackFlags(ValidSLOTsStackClone);

                #endregion Clean behaviors
            }

            // The caller receives the shared field instance, not a copy; it is cleared again by
            // the next GenerateRSHP or GenerateRSHPs step.
            return this.RSHPsProducedInternally;
        }

        /// <summary>
        /// Function that assigns the begininng and ending position to apply to the SLOT as well as to mark that SLOT as
        /// Validated
        /// </summary>
        private void AssignStartAndEndIndexToRSHPSideOLD(Dictionary<int, List<RestrictionInfo>> ValidPatterns, int StartIndexOfPatternFulfilled, int EndIndexOfPatternFulfilled, Pattern_SLOT_RSHP_Info RSHPSide)
        {
            // Same decision tree as AssignStartAndEndIndexToRSHPSide, except that the candidates
            // are taken directly from ValidPatterns. That means every occurrence with the
            // sub-pattern's weight, not only those nested in the fulfilled one.
            List<RestrictionInfo> OnlyFirstLevelSubPatterns = null;
            Pattern SubPatternRestriction = RSHPSide.PatternSLOT.PatternRestriction;

            // With no sub-pattern restriction, the side spans the whole fulfilled interval.
            if (SubPatternRestriction == null)
            {
                // It is a given that if Match is null, the RSHPSide Properties are the Properties of the stack traveller
                RSHPSide.StartIndexInStack = StartIndexOfPatternFulfilled;
                RSHPSide.EndIndexInStack = EndIndexOfPatternFulfilled;
            }
            else
            {
                //// Collect all subPatterns, identify if something was used and if it was used, use othe subPattern thatl will contain the same Term
                int WeightToUse = this.PatternsTree.GetWeightUsed(SubPatternRestriction);

                ValidPatterns.TryGetValue(WeightToUse, out OnlyFirstLevelSubPatterns);

                if (OnlyFirstLevelSubPatterns != null && OnlyFirstLevelSubPatterns.Count > 0)
                {
                    // A single candidate is taken without checking that it lies inside the
                    // fulfilled interval.
                    if (OnlyFirstLevelSubPatterns.Count == 1)
                    {
                        RSHPSide.StartIndexInStack = OnlyFirstLevelSubPatterns[0].StartIndex;
                        RSHPSide.EndIndexInStack = OnlyFirstLevelSubPatterns[0].EndIndex;
                    }
                    else if (RSHPSide.RepetitiveRshpOfTheSLOT)
                    {
                        //// Here I treat the repetitive SubPattern But I need to capture jus the minimal interval
                        int FirstPossibleEnd = int.MinValue;

                        for (int i = 0; i < OnlyFirstLevelSubPatterns.Count; i++)
                        {
                            //// To filter elements within the interval given
                            if (OnlyFirstLevelSubPatterns[i].StartIndex >= StartIndexOfPatternFulfilled && OnlyFirstLevelSubPatterns[i].EndIndex <= EndIndexOfPatternFulfilled)
                            {
                                // A candidate already claimed for another RSHP number, or for the
                                // other side, is skipped.
                                if (OnlyFirstLevelSubPatterns[i].PatternUsedForFormalization && (OnlyFirstLevelSubPatterns[i].RSHPNumber != RSHPSide.RSHP_OfTheSLOT || OnlyFirstLevelSubPatterns[i].LeftSide != RSHPSide.IsLeftSide()))
                                {
                                    continue;
                                }

                                if (FirstPossibleEnd == int.MinValue)
                                {
                                    RSHPSide.StartIndexInStack = OnlyFirstLevelSubPatterns[i].StartIndex;
                                    RSHPSide.EndIndexInStack = OnlyFirstLevelSubPatterns[i].EndIndex;
                                    OnlyFirstLevelSubPatterns[i].PatternUsedForFormalization = true;
                                    OnlyFirstLevelSubPatterns[i].RSHPNumber = RSHPSide.RSHP_OfTheSLOT;
                                    OnlyFirstLevelSubPatterns[i].LeftSide = RSHPSide.IsLeftSide();

                                    // For a pattern that is not false-repetitive, the first usable
                                    // candidate is the only one claimed.
                                    if (!OnlyFirstLevelSubPatterns[i].PatternFulfilled.ISFalseRepetitivePattern)
                                    {
                                        break;
                                    }

                                    FirstPossibleEnd = OnlyFirstLevelSubPatterns[i].EndIndex;
                                }
                                else
                                {
                                    // Break Reasons
                                    if (OnlyFirstLevelSubPatterns[i].EndIndex > FirstPossibleEnd)
                                    {
                                        // Claiming stops at the first candidate that ends after
                                        // the first claimed one.
                                        break;
                                    }

                                    OnlyFirstLevelSubPatterns[i].PatternUsedForFormalization = true;
                                    OnlyFirstLevelSubPatterns[i].RSHPNumber = RSHPSide.RSHP_OfTheSLOT;
                                }
                            }
                        }
                    }
                    else
                    {
                        bool IsFound = false;

                        foreach (RestrictionInfo Item in OnlyFirstLevelSubPatterns)
                        {
                            // && binds tighter than ||, so a candidate qualifies either when it is
                            // inside the interval and unclaimed, or when it is on the same SLOT
                            // with a different RSHP number.
                            if (Item.StartIndex >= StartIndexOfPatternFulfilled && Item.EndIndex <= EndIndexOfPatternFulfilled && !Item.PatternUsedForFormalization || (Item.RSHPNumber != RSHPSide.RSHP_OfTheSLOT && Item.PatternSLOT == RSHPSide.PatternSLOT.InternalCode))
                            {
                                RSHPSide.StartIndexInStack = Item.StartIndex;
                                RSHPSide.EndIndexInStack = Item.EndIndex;

                                Item.PatternUsedForFormalization = true;
                                Item.RSHPNumber = RSHPSide.RSHP_OfTheSLOT;
                                Item.PatternSLOT = RSHPSide.PatternSLOT.InternalCode;
                                IsFound = true;
                                break;
                            }
                        }

                        if (!IsFound)
                        {
                            // When nothing qualifies, a right side falls back to the last
                            // candidate and every other role falls back to the first.
                            if (RSHPSide.RoleOfTheSLOT.IsRight())
                            {
                                RSHPSide.StartIndexInStack = OnlyFirstLevelSubPatterns[OnlyFirstLevelSubPatterns.Count - 1].StartIndex;
                                RSHPSide.EndIndexInStack = OnlyFirstLevelSubPatterns[OnlyFirstLevelSubPatterns.Count - 1].EndIndex;
                            }
                            else
                            {
                                RSHPSide.StartIndexInStack = OnlyFirstLevelSubPatterns[0].StartIndex;
                                RSHPSide.EndIndexInStack = OnlyFirstLevelSubPatterns[0].EndIndex;
                            }
                        }
                    }
                }
                else
                {
                    // If no candidate of that weight exists, the side spans the whole fulfilled
                    // interval.
                    RSHPSide.StartIndexInStack = StartIndexOfPatternFulfilled;
                    RSHPSide.EndIndexInStack = EndIndexOfPatternFulfilled;
                }
            }
        }

        /// <summary>
        /// Same decision tree as the OLD variant, but the candidates come from the position map of
        /// GetOnlyFirstLevelSubPatternsOLDNEW. That map is built on the first call and handed back
        /// through the ref argument, so later sides reuse it.
        /// </summary>
        private void AssignStartAndEndIndexToRSHPSideOLDNEW(Dictionary<int, List<RestrictionInfo>> ValidPatterns, Pattern ThePatternFulfilled, int StartIndexOfPatternFulfilled, int EndIndexOfPatternFulfilled, Pattern_SLOT_RSHP_Info RSHPSide, ref Dictionary<int, RestrictionInfo> MappedPositionsInfo)
        {
            List<RestrictionInfo> OnlyFirstLevelSubPatterns = null;
            Pattern SubPatternRestriction = RSHPSide.PatternSLOT.PatternRestriction;

            if (SubPatternRestriction == null)
            {
                // It is a given that if Match is null, the RSHPSide Properties are the Properties of the stack traveller
                RSHPSide.StartIndexInStack = StartIndexOfPatternFulfilled;
                RSHPSide.EndIndexInStack = EndIndexOfPatternFulfilled;
            }
            else
            {
                //// Collect all subPatterns, identify if something was used and if it was used, use othe subPattern thatl will contain the same Term
                int WeightToUse = this.PatternsTree.GetWeightUsed(SubPatternRestriction);

                // A null map makes the callee build it; later calls get the stored map and only
                // filter it by weight.
                OnlyFirstLevelSubPatterns = this.GetOnlyFirstLevelSubPatternsOLDNEW(ValidPatterns, WeightToUse, ref MappedPositionsInfo);

                if (OnlyFirstLevelSubPatterns != null && OnlyFirstLevelSubPatterns.Count > 0)
                {
                    if (OnlyFirstLevelSubPatterns.Count == 1)
                    {
                        RSHPSide.StartIndexInStack = OnlyFirstLevelSubPatterns[0].StartIndex;
                        RSHPSide.EndIndexInStack = OnlyFirstLevelSubPatterns[0].EndIndex;
                    }
                    else if (RSHPSide.RepetitiveRshpOfTheSLOT)
                    {
                        //// Here I treat the repetitive SubPattern But I need to capture jus the minimal interval
                        int FirstPossibleEnd = int.MinValue;

                        for (int i = 0; i < OnlyFirstLevelSubPatterns.Count; i++)
                        {
                            //// To filter elements within the interval given
                            if (OnlyFirstLevelSubPatterns[i].StartIndex >= StartIndexOfPatternFulfilled && OnlyFirstLevelSubPatterns[i].EndIndex <= EndIndexOfPatternFulfilled)
                            {
                                if (OnlyFirstLevelSubPatterns[i].PatternUsedForFormalization && (OnlyFirstLevelSubPatterns[i].RSHPNumber != RSHPSide.RSHP_OfTheSLOT || OnlyFirstLevelSubPatterns[i].LeftSide != RSHPSide.IsLeftSide()))
                                {
                                    continue;
                                }

                                if (FirstPossibleEnd == int.MinValue)
                                {
                                    RSHPSide.StartIndexInStack = OnlyFirstLevelSubPatterns[i].StartIndex;
                                    RSHPSide.EndIndexInStack = OnlyFirstLevelSubPatterns[i].EndIndex;
                                    OnlyFirstLevelSubPatterns[i].PatternUsedForFormalization = true;
                                    OnlyFirstLevelSubPatterns[i].RSHPNumber = RSHPSide.RSHP_OfTheSLOT;
                                    OnlyFirstLevelSubPatterns[i].LeftSide = RSHPSide.IsLeftSide();

                                    if (!OnlyFirstLevelSubPatterns[i].PatternFulfilled.ISFalseRepetitivePattern)
                                    {
                                        break;
                                    }

                                    FirstPossibleEnd = OnlyFirstLevelSubPatterns[i].EndIndex;
                                }
                                else
                                {
                                    // Break Reasons
                                    if (OnlyFirstLevelSubPatterns[i].EndIndex > FirstPossibleEnd)
                                    {
                                        break;
                                    }

                                    OnlyFirstLevelSubPatterns[i].PatternUsedForFormalization = true;
                                    OnlyFirstLevelSubPatterns[i].RSHPNumber = RSHPSide.RSHP_OfTheSLOT;
                                }
                            }
                        }
                    }
                    else
                    {
                        bool IsFound = false;

                        foreach (RestrictionInfo Item in OnlyFirstLevelSubPatterns)
                        {
                            if (Item.StartIndex >= StartIndexOfPatternFulfilled && Item.EndIndex <= EndIndexOfPatternFulfilled && !Item.PatternUsedForFormalization || (Item.RSHPNumber != RSHPSide.RSHP_OfTheSLOT && Item.PatternSLOT == RSHPSide.PatternSLOT.InternalCode))
                            {
                                RSHPSide.StartIndexInStack = Item.StartIndex;
                                RSHPSide.EndIndexInStack = Item.EndIndex;

                                Item.PatternUsedForFormalization = true;
                                Item.RSHPNumber = RSHPSide.RSHP_OfTheSLOT;
                                Item.PatternSLOT = RSHPSide.PatternSLOT.InternalCode;
                                IsFound = true;
                                break;
                            }
                        }

                        if (!IsFound)
                        {
                            if (RSHPSide.RoleOfTheSLOT.IsRight())
                            {
                                RSHPSide.StartIndexInStack = OnlyFirstLevelSubPatterns[OnlyFirstLevelSubPatterns.Count - 1].StartIndex;
                                RSHPSide.EndIndexInStack = OnlyFirstLevelSubPatterns[OnlyFirstLevelSubPatterns.Count - 1].EndIndex;
                            }
                            else
                            {
                                RSHPSide.StartIndexInStack = OnlyFirstLevelSubPatterns[0].StartIndex;
                                RSHPSide.EndIndexInStack = OnlyFirstLevelSubPatterns[0].EndIndex;
                            }
                        }
                    }
                }
                else
                {
                    RSHPSide.StartIndexInStack = StartIndexOfPatternFulfilled;
                    RSHPSide.EndIndexInStack = EndIndexOfPatternFulfilled;
                }
            }
        }

        /// <summary>
        /// Function that assigns the begininng and ending position to apply to the SLOT as well as to mark that SLOT as
        /// Validated
        /// </summary>
        /// <param name="RSHPSide">The side of the RSHP to position</param>
        /// <param name="ValidPatternsAndItsFirstLevelSubPatterns">The valid Patterns with their first level subPatterns</param>
        /// <param name="PatternOccurrence">The occurrence of the fulfilled Pattern</param>
        private void AssignStartAndEndIndexToRSHPSide(Pattern_SLOT_RSHP_Info RSHPSide, Dictionary<string, List<RestrictionInfo>> ValidPatternsAndItsFirstLevelSubPatterns, RestrictionInfo PatternOccurrence)
        {
            // Claims are stored on the shared RestrictionInfo objects of the containment tree.
            // They therefore carry over to later sides, templates and occurrences within the same
            // call.
            List<RestrictionInfo> OnlyFirstLevelSubPatterns = null;
            Pattern SubPatternRestriction = RSHPSide.PatternSLOT.PatternRestriction;

            // With no sub-pattern restriction, the side may use any stack element inside the
            // fulfilled occurrence.
            if (SubPatternRestriction == null)
            {
                // It is a given that if Match is null, the RSHPSide Properties are the Properties of the stack traveller
                RSHPSide.StartIndexInStack = PatternOccurrence.StartIndex;
                RSHPSide.EndIndexInStack = PatternOccurrence.EndIndex;
            }
            else
            {
                // The side's sub-pattern is identified by its weight, so only direct
                // sub-occurrences of that weight are candidates.
                int WeightToUse = this.PatternsTree.GetWeightUsed(SubPatternRestriction);

                // Candidates are only the occurrences directly contained in this occurrence, taken
                // from the tree. The result is null when there are none.
                OnlyFirstLevelSubPatterns = this.GetOnlyFirstLevelSubPatterns(ValidPatternsAndItsFirstLevelSubPatterns, WeightToUse, PatternOccurrence);

                if (OnlyFirstLevelSubPatterns != null && OnlyFirstLevelSubPatterns.Count > 0)
                {
                    // A single candidate is used as it is, with no claim recorded, so several
                    // sides may share it.
                    if (OnlyFirstLevelSubPatterns.Count == 1)
                    {
                        RSHPSide.StartIndexInStack = OnlyFirstLevelSubPatterns[0].StartIndex;
                        RSHPSide.EndIndexInStack = OnlyFirstLevelSubPatterns[0].EndIndex;
                    }
                    else if (RSHPSide.RepetitiveRshpOfTheSLOT)
                    {
                        //// Here I treat the repetitive SubPattern But I need to capture jus the minimal interval
                        int FirstPossibleEnd = int.MinValue;

                        // Example: the occurrence covers [0,10] and candidates A[1,3], B[2,3] and
                        // C[5,7] sit inside it, with A's pattern false-repetitive. A is claimed
                        // and FirstPossibleEnd becomes 3. B ends at 3, so it is claimed as well,
                        // without LeftSide being updated. C ends at 7, beyond 3, so the loop
                        // stops. The side gets [1,3].
                        for (int i = 0; i < OnlyFirstLevelSubPatterns.Count; i++)
                        {
                            //// To filter elements within the interval given
                            if (OnlyFirstLevelSubPatterns[i].StartIndex >= PatternOccurrence.StartIndex
                                && OnlyFirstLevelSubPatterns[i].EndIndex <= PatternOccurrence.EndIndex)
                            {
                                // A candidate already claimed for a different RSHP number, or for
                                // the other side, belongs to someone else and is skipped. One
                                // claimed for this very RSHP number and side can be taken again.
                                if (OnlyFirstLevelSubPatterns[i].PatternUsedForFormalization 
                                    && (OnlyFirstLevelSubPatterns[i].RSHPNumber != RSHPSide.RSHP_OfTheSLOT
                                        || OnlyFirstLevelSubPatterns[i].LeftSide != RSHPSide.IsLeftSide()))
                                {
                                    continue;
                                }

                                // The first usable candidate fixes the interval and records the
                                // RSHP number and the side in the claim.
                                if (FirstPossibleEnd == int.MinValue)
                                {
                                    RSHPSide.StartIndexInStack = OnlyFirstLevelSubPatterns[i].StartIndex;
                                    RSHPSide.EndIndexInStack = OnlyFirstLevelSubPatterns[i].EndIndex;
                                    OnlyFirstLevelSubPatterns[i].PatternUsedForFormalization = true;
                                    OnlyFirstLevelSubPatterns[i].RSHPNumber = RSHPSide.RSHP_OfTheSLOT;
                                    OnlyFirstLevelSubPatterns[i].LeftSide = RSHPSide.IsLeftSide();

                                    // A pattern that is not false-repetitive stops at its first
                                    // candidate.
                                    if (!OnlyFirstLevelSubPatterns[i].PatternFulfilled.ISFalseRepetitivePattern)
                                    {
                                        break;
                                    }

                                    // For a false-repetitive pattern, later candidates count as
                                    // part of this repetition only while they do not end after
                                    // this first end.
                                    FirstPossibleEnd = OnlyFirstLevelSubPatterns[i].EndIndex;
                                }
                                else
                                {
                                    // Break Reasons
                                    if (OnlyFirstLevelSubPatterns[i].EndIndex > FirstPossibleEnd)
                                    {
                                        break;
                                    }

                                    // Follow-on candidates are marked claimed for this RSHP
                                    // number. The side interval stays that of the first candidate.
                                    OnlyFirstLevelSubPatterns[i].PatternUsedForFormalization = true;
                                    OnlyFirstLevelSubPatterns[i].RSHPNumber = RSHPSide.RSHP_OfTheSLOT;
                                }
                            }
                        }
                    }
                    else
                    {
                        bool IsFound = false;

                        foreach (RestrictionInfo Item in OnlyFirstLevelSubPatterns)
                        {
                            // Because && binds tighter than ||, a candidate qualifies when it lies
                            // inside the occurrence and is unclaimed, or when it was claimed on
                            // this same SLOT under another RSHP number. Example: sides with RSHP
                            // numbers 1 and 2 on one SLOT; side 1 claims X, then side 2 takes X
                            // again through the second clause and re-stamps it with number 2.
                            if (Item.StartIndex >= PatternOccurrence.StartIndex 
                                && Item.EndIndex <= PatternOccurrence.EndIndex
                                && !Item.PatternUsedForFormalization 
                                || (Item.RSHPNumber != RSHPSide.RSHP_OfTheSLOT && Item.PatternSLOT == RSHPSide.PatternSLOT.InternalCode))
                            {
                                RSHPSide.StartIndexInStack = Item.StartIndex;
                                RSHPSide.EndIndexInStack = Item.EndIndex;

                                // The claim records the RSHP number and the SLOT code, which the
                                // second clause above checks for the next side.
                                Item.PatternUsedForFormalization = true;
                                Item.RSHPNumber = RSHPSide.RSHP_OfTheSLOT;
                                Item.PatternSLOT = RSHPSide.PatternSLOT.InternalCode;
                                IsFound = true;
                                break;
                            }
                        }

                        if (!IsFound)     // Saves the day
                        {
                            // A right side falls back to the last candidate in the list and any
                            // other role to the first, so left and right tend to land on different
                            // occurrences when nothing qualifies.
                            if (RSHPSide.RoleOfTheSLOT.IsRight())
                            {
                                RSHPSide.StartIndexInStack = OnlyFirstLevelSubPatterns[OnlyFirstLevelSubPatterns.Count - 1].StartIndex;
                                RSHPSide.EndIndexInStack = OnlyFirstLevelSubPatterns[OnlyFirstLevelSubPatterns.Count - 1].EndIndex;
                            }
                            else
                            {
                                RSHPSide.StartIndexInStack = OnlyFirstLevelSubPatterns[0].StartIndex;
                                RSHPSide.EndIndexInStack = OnlyFirstLevelSubPatterns[0].EndIndex;
                            }
                        }
                    }
                }
                else
                {
                    // No direct sub-occurrence of that weight exists, so the side spans the whole
                    // fulfilled interval.
                    RSHPSide.StartIndexInStack = PatternOccurrence.StartIndex;
                    RSHPSide.EndIndexInStack = PatternOccurrence.EndIndex;
                }
            }
        }

        /// <summary>
        /// Function that maps every occurrence of the valid Patterns to the positions it covers, keeping only the first level subPatterns
        /// </summary>
        /// <param name="ValidPatterns">The valid Patterns grouped by weight</param>
        /// <returns>The first level subPatterns by weight</returns>
        private Dictionary<int, RestrictionInfo> GetOnlyFirstLevelSubPatternsOLD(Dictionary<int, List<RestrictionInfo>> ValidPatterns)
        {
            int StartIndex, EndIndex;
            int WeightAtStart = int.MinValue;
            int WeightAtEnd = int.MinValue;
            int WeightBeforeStart = int.MinValue;
            int WeightAfterEnd = int.MinValue;

            // The result is keyed by weight, so it can hold one occurrence per weight. Adding a
            // second occurrence under an existing weight throws ArgumentException.
            Dictionary<int, RestrictionInfo> FirstLevelSubPatterns = new Dictionary<int, RestrictionInfo>();
            // Each covered input position maps to the weight of the occurrence that last claimed
            // it.
            Dictionary<int, int> MappedPositions = new Dictionary<int, int>();

            foreach (KeyValuePair<int, List<RestrictionInfo>> WeightAndOccurrences in ValidPatterns)
            {
                foreach (RestrictionInfo Occurrence in WeightAndOccurrences.Value)
                {
                    StartIndex = Occurrence.StartIndex;
                    EndIndex = Occurrence.EndIndex;

                    MappedPositions.TryGetValue(StartIndex, out WeightAtStart);
                    MappedPositions.TryGetValue(EndIndex, out WeightAtEnd);

                    if (WeightAtStart == int.MinValue && WeightAtEnd == int.MinValue)
                    {
                        FirstLevelSubPatterns.Add(WeightAndOccurrences.Key, Occurrence);

                        // The inclusive interval is written over, so the latest occurrence owns
                        // every position it covers.
                        for (int Position = StartIndex; Position <= EndIndex; Position++)
                        {
                            if (!MappedPositions.ContainsKey(Position))
                            {
                                MappedPositions.Add(Position, WeightAndOccurrences.Key);
                            }
                            else
                            {
                                MappedPositions[Position] = WeightAndOccurrences.Key;
                            }
                        }
                    }
                    else if (WeightAtStart != int.MinValue && WeightAtStart == WeightAtEnd)
                    {
                        if (StartIndex > 0)
                        {
                            MappedPositions.TryGetValue(StartIndex - 1, out WeightBeforeStart);
                        }

                        if (EndIndex > 0)
                        {
                            MappedPositions.TryGetValue(EndIndex + 1, out WeightAfterEnd);
                        }

                        if (WeightBeforeStart != WeightAtStart && WeightAfterEnd != WeightAtEnd)
                        {
                            for (int Position = StartIndex; Position <= EndIndex; Position++)
                            {
                                if (!MappedPositions.ContainsKey(Position))
                                {
                                    MappedPositions.Add(Position, WeightAndOccurrences.Key);
                                }
                                else
                                {
                                    // Taking a position over removes from the result the
                                    // occurrence of the weight that held it before.
                                    FirstLevelSubPatterns.Remove(MappedPositions[Position]);
                                    MappedPositions[Position] = WeightAndOccurrences.Key;
                                }
                            }

                            FirstLevelSubPatterns.Add(WeightAndOccurrences.Key, Occurrence);
                        }
                    }
                    else if (WeightAtStart == int.MinValue || WeightAtEnd != int.MinValue)
                    {
                        if (WeightBeforeStart != WeightAtStart || WeightBeforeStart == int.MinValue || WeightAfterEnd != WeightAtEnd || WeightAfterEnd == int.MinValue)
                        {
                            for (int Position = StartIndex; Position <= EndIndex; Position++)
                            {
                                if (!MappedPositions.ContainsKey(Position))
                                {
                                    MappedPositions.Add(Position, WeightAndOccurrences.Key);
                                }
                                else
                                {
                                    FirstLevelSubPatterns.Remove(MappedPositions[Position]);
                                    MappedPositions[Position] = WeightAndOccurrences.Key;
                                }
                            }

                            FirstLevelSubPatterns.Add(WeightAndOccurrences.Key, Occurrence);
                        }
                    }

                    // The locals are reset so that values from one occurrence do not leak into the
                    // next.
                    WeightAtStart = int.MinValue;
                    WeightAtEnd = int.MinValue;
                    WeightBeforeStart = int.MinValue;
                    WeightAfterEnd = int.MinValue;
                }
            }

            MappedPositions.Clear();
            MappedPositions = null;

            return FirstLevelSubPatterns;
        }

        /// <summary>
        /// Function that maps the positions of the input to the subPatterns covering them and returns those of a given weight
        /// </summary>
        /// <param name="ValidPatterns">The valid Patterns grouped by weight</param>
        /// <param name="TheWeightToFilter">The weight of the subPatterns to return</param>
        /// <param name="MappedPositionsInfo">The positions already mapped, built when null</param>
        /// <returns>The subPatterns with the given weight</returns>
        private List<RestrictionInfo> GetOnlyFirstLevelSubPatternsOLDNEW(Dictionary<int, List<RestrictionInfo>> ValidPatterns, int TheWeightToFilter, ref Dictionary<int, RestrictionInfo> MappedPositionsInfo)
        {
            // Every occurrence of every weight except the largest is written into a position map,
            // and the occurrences of the requested weight are read back out of it.
            int StartIndex, EndIndex;
            RestrictionInfo InfoAtStart = null;
            RestrictionInfo InfoAtEnd = null;
            int WeightAtStart = int.MinValue;
            int WeightAtEnd = int.MinValue;
            RestrictionInfo InfoBeforeStart = null;
            RestrictionInfo InfoAfterEnd = null;
            int WeightBeforeStart = int.MinValue;
            int WeightAfterEnd = int.MinValue;

            List<RestrictionInfo> FilteredSubPatterns;
            RestrictionInfo LastAddedSubPattern;

            if (MappedPositionsInfo == null)
            {
                MappedPositionsInfo = new Dictionary<int, RestrictionInfo>();

                // Occurrences of the largest weight are never mapped. Max throws
                // InvalidOperationException when ValidPatterns is empty.
                int MaximumWeight = ValidPatterns.Keys.Max();

                foreach (KeyValuePair<int, List<RestrictionInfo>> WeightAndOccurrences in ValidPatterns)
                {
                    if (WeightAndOccurrences.Key != MaximumWeight)
                    {
                        foreach (RestrictionInfo Occurrence in WeightAndOccurrences.Value)
                        {
                            StartIndex = Occurrence.StartIndex;
                            EndIndex = Occurrence.EndIndex;

                            if (MappedPositionsInfo.TryGetValue(StartIndex, out InfoAtStart))
                            {
                                WeightAtStart = InfoAtStart.UsedWeight;
                            }

                            if (MappedPositionsInfo.TryGetValue(EndIndex, out InfoAtEnd))
                            {
                                WeightAtEnd = InfoAtEnd.UsedWeight;
                            }

                            // When neither end position is mapped yet, the occurrence takes over
                            // its whole inclusive interval.
                            if (WeightAtStart == int.MinValue && WeightAtEnd == int.MinValue)
                            {
                                this.FillIntervalWithSubPatternOLD(StartIndex, EndIndex, MappedPositionsInfo, Occurrence);
                            }
                            else
                            {
                                // Otherwise the positions just outside the interval are checked.
                                // The occurrence takes over only when the weight at its start
                                // differs from the one before it and the weight at its end differs
                                // from the one after it.
                                if (MappedPositionsInfo.TryGetValue(StartIndex - 1, out InfoBeforeStart))
                                {
                                    WeightBeforeStart = InfoBeforeStart.UsedWeight;
                                }

                                if (MappedPositionsInfo.TryGetValue(EndIndex + 1, out InfoAfterEnd))
                                {
                                    WeightAfterEnd = InfoAfterEnd.UsedWeight;
                                }

                                if (WeightAtStart != WeightBeforeStart && WeightAtEnd != WeightAfterEnd)
                                {
                                    this.FillIntervalWithSubPatternOLD(StartIndex, EndIndex, MappedPositionsInfo, Occurrence);
                                }
                            }

                            // All locals are reset so that a lookup miss for the next occurrence
                            // reads as int.MinValue rather than as the previous occurrence's
                            // weight.
                            InfoAtStart = null;
                            InfoAtEnd = null;
                            InfoBeforeStart = null;
                            InfoAfterEnd = null;
                            WeightAtStart = int.MinValue;
                            WeightAtEnd = int.MinValue;
                            WeightBeforeStart = int.MinValue;
                            WeightAfterEnd = int.MinValue;
                        }
                    }
                }
            }

            FilteredSubPatterns = new List<RestrictionInfo>();
            LastAddedSubPattern = null;

            // The map is read in its enumeration order. An occurrence is added again only when
            // another occurrence or weight came between two of its positions.
            foreach (KeyValuePair<int, RestrictionInfo> MappedPosition in MappedPositionsInfo)
            {
                if (LastAddedSubPattern != MappedPosition.Value && MappedPosition.Value.UsedWeight == TheWeightToFilter)
                {
                    FilteredSubPatterns.Add(MappedPosition.Value);
                    LastAddedSubPattern = MappedPosition.Value;
                }
            }

            return FilteredSubPatterns;
        }

        /// <summary>
        /// Function to get the first level subPatterns of a Pattern occurrence that have a given weight
        /// </summary>
        /// <param name="ValidPatternsAndItsFirstLevelSubPatterns">The valid Patterns with their first level subPatterns</param>
        /// <param name="TheWeightToFilter">The weight of the subPatterns to return</param>
        /// <param name="PatternToLookForSubPatterns">The Pattern occurrence whose subPatterns are requested</param>
        /// <returns>The subPatterns found or null</returns>
        private List<RestrictionInfo> GetOnlyFirstLevelSubPatterns(Dictionary<string, List<RestrictionInfo>> ValidPatternsAndItsFirstLevelSubPatterns, int TheWeightToFilter, RestrictionInfo PatternToLookForSubPatterns)
        {
            // null, rather than an empty list, means no sub-occurrence of that weight; callers
            // check for both null and Count.
            List<RestrictionInfo> FilteredSubPatterns = null;
            List<RestrictionInfo> CandidateSubPatterns = null;

            // The key format must match BuildValidPatternsAsTree: start and end padded to three
            // digits, then the raw weight. Start 4, end 12 and weight 30 give "004-012-30".
            string PatternKey = string.Format("{0}-{1}-{2}", PatternToLookForSubPatterns.StartIndex.ToString().PadLeft(3, '0'), PatternToLookForSubPatterns.EndIndex.ToString().PadLeft(3, '0'), PatternToLookForSubPatterns.UsedWeight.ToString());

            // An occurrence missing from the tree yields null, and the side then spans the whole
            // occurrence.
            if (ValidPatternsAndItsFirstLevelSubPatterns.TryGetValue(PatternKey, out CandidateSubPatterns))
            {
                foreach (RestrictionInfo Candidate in CandidateSubPatterns)
                {
                    if (Candidate.UsedWeight == TheWeightToFilter)
                    {
                        if (FilteredSubPatterns == null)
                        {
                            FilteredSubPatterns = new List<RestrictionInfo>();
                        }

                        FilteredSubPatterns.Add(Candidate);
                    }
                }
            }

            return FilteredSubPatterns;
        }

        /// <summary>
        /// Function that organizes the valid Pattern occurrences as a tree in which every occurrence holds the occurrences directly contained in it
        /// </summary>
        /// <param name="ValidPatterns">The valid Patterns grouped by weight</param>
        /// <returns>The first level subPatterns of every occurrence, by the key Start-End-Weight</returns>
        private Dictionary<string, List<RestrictionInfo>> BuildValidPatternsAsTree(Dictionary<int, List<RestrictionInfo>> ValidPatterns)
        {
            // Maps each occurrence's "start-end-weight" key to the occurrences directly nested in
            // it.
            Dictionary<string, List<RestrictionInfo>> PatternsTreeByInterval = new Dictionary<string, List<RestrictionInfo>>();
            string PatternKey = null;
            int ReversedEndIndex, ReversedWeight;

            // Sorting by a composite string gives a start-first ordering; the reversed parts make
            // larger intervals come first for the same start.
            SortedList<string, RestrictionInfo> SortedOccurrences = new SortedList<string, RestrictionInfo>();
            List<RestrictionInfo> Children;
            Stack<RestrictionInfo> Ancestors;
            RestrictionInfo Parent;

            // Sort by start ascending, then by end and weight descending, so every container comes before its content
            foreach (KeyValuePair<int, List<RestrictionInfo>> WeightAndOccurrences in ValidPatterns)
            {
                foreach (RestrictionInfo Occurrence in WeightAndOccurrences.Value)
                {
                    // Example: end 9 gives 990 and end 5 gives 994, so for start 2 the key
                    // "002-990-…" sorts before "002-994-…" and [2,9] comes ahead of [2,5]. The
                    // three-digit padding keeps this order for indexes from 0 to 999.
                    ReversedEndIndex = 999 - Occurrence.EndIndex;
                    // A weight of 5 gives 2147483642; the weight part keeps occurrences with the
                    // same interval apart as separate keys.
                    ReversedWeight = int.MaxValue - Occurrence.UsedWeight;
                    PatternKey = string.Format("{0}-{1}-{2}", Occurrence.StartIndex.ToString().PadLeft(3, '0'), ReversedEndIndex.ToString().PadLeft(3, '0'), ReversedWeight.ToString());
                    // Two occurrences with the same start, end and weight produce the same key,
                    // and SortedList.Add throws ArgumentException.
                    SortedOccurrences.Add(PatternKey, Occurrence);
                }
            }

            Children = null;
            Ancestors = new Stack<RestrictionInfo>();
            Parent = null;

            foreach (RestrictionInfo Occurrence in SortedOccurrences.Values)
            {
                PatternKey = string.Format("{0}-{1}-{2}", Occurrence.StartIndex.ToString().PadLeft(3, '0'), Occurrence.EndIndex.ToString().PadLeft(3, '0'), Occurrence.UsedWeight.ToString());
                // Every occurrence gets an entry, so a leaf ends up with an empty list rather than
                // no key.
                PatternsTreeByInterval.Add(PatternKey, new List<RestrictionInfo>());

                // The stack holds the chain of open containers. Ancestors that do not contain the
                // current occurrence are popped, and the first one that does is its nearest
                // container. Example with [0,10], [2,5], [3,4], [6,8]: [3,4] goes under [2,5]; for
                // [6,8], first [3,4] and then [2,5] are popped, and it goes under [0,10].
                while (Ancestors.Count > 0)
                {
                    Parent = Ancestors.Peek();

                    // Containment is inclusive, so an occurrence with the same interval but a
                    // different weight becomes the child of the one sorted before it.
                    if (Occurrence.StartIndex >= Parent.StartIndex && Occurrence.EndIndex <= Parent.EndIndex)
                    {
                        PatternKey = string.Format("{0}-{1}-{2}", Parent.StartIndex.ToString().PadLeft(3, '0'), Parent.EndIndex.ToString().PadLeft(3, '0'), Parent.UsedWeight.ToString());

                        if (PatternsTreeByInterval.TryGetValue(PatternKey, out Children))
                        {
                            // Only the nearest container receives the child, which is why each
                            // list holds first-level sub-occurrences only.
                            Children.Add(Occurrence);
                        }

                        break;
                    }

                    Ancestors.Pop();
                }

                // Every occurrence is pushed, so it can become the container of the ones that
                // follow it.
                Ancestors.Push(Occurrence);
            }

            // The helper structures are released and only the tree is returned.
            Ancestors.Clear();
            Ancestors = null;
            SortedOccurrences.Clear();
            SortedOccurrences = null;

            return PatternsTreeByInterval;
        }

        /// <summary>
        /// Function that maps every position of an interval to a subPattern occurrence
        /// </summary>
        private void FillIntervalWithSubPatternOLD(int StartIndex, int EndIndex, Dictionary<int, RestrictionInfo> MappedPositionsInfo, RestrictionInfo SubPatternOcurrence)
        {
            // Positions from StartIndex to EndIndex inclusive are written, and an earlier owner of
            // a position is overwritten.
            for (int Position = StartIndex; Position <= EndIndex; Position++)
            {
                if (!MappedPositionsInfo.ContainsKey(Position))
                {
                    MappedPositionsInfo.Add(Position, SubPatternOcurrence);
                }
                else
                {
                    MappedPositionsInfo[Position] = SubPatternOcurrence;
                }
            }
        }
        #endregion RSHP Functions

        #region  Common Functions for RSHPs

        /// <summary>
        /// Builds RSHPs when at least one side is repetitive, starting from InputInfo lists keyed
        /// by concept order. It either crosses groups of each side into several RSHPs or puts
        /// everything into one RSHP, depending on GenerateCartesianProduct.
        /// </summary>
        private void ProduceTheRSHPs(Artifact Art, SortedList<int, Tuple<Pattern_SLOT_RSHP_Info, List<InputInfo>>> LeftInputInfoList, SortedList<int, Tuple<Pattern_SLOT_RSHP_Info, List<InputInfo>>> RightInputInfoList, Pattern_SLOT_RSHP_Info VerbSide, InputInfo VerbInputInfo, bool GenerateCartesianProduct)
        {
            RSHP oRSHP = null;

            bool RotateKEsDueToVerbSemantics = false;

            bool IsNegativeRSHP = false;

            // The verb's pattern supplies the DoNotFormalizeRSHPsIfNegative switch for both
            // branches. Without a verb SLOT, negative RSHPs are always allowed.
            Pattern PatternOfTheVerb = null;

            if (VerbSide != null && VerbSide.PatternSLOT != null)
            {
                PatternOfTheVerb = VerbSide.PatternSLOT.Pattern;
            }

            if (GenerateCartesianProduct)
            {
                // Keyed by AbsolutePosition, so the elements of a side are walked in input order,
                // whatever their concept order.
                SortedList<int, Tuple<Pattern_SLOT_RSHP_Info, InputInfo>> MixedInputInfoList = new SortedList<int, Tuple<Pattern_SLOT_RSHP_Info, InputInfo>>();
                List<List<Tuple<Pattern_SLOT_RSHP_Info, InputInfo>>> SplittedInGroupsLeftInputInfoList = new List<List<Tuple<Pattern_SLOT_RSHP_Info, InputInfo>>>();
                List<List<Tuple<Pattern_SLOT_RSHP_Info, InputInfo>>> SplittedInGroupsRightInputInfoList = new List<List<Tuple<Pattern_SLOT_RSHP_Info, InputInfo>>>();
                List<Tuple<Pattern_SLOT_RSHP_Info, InputInfo>> GroupOfRelationshipItems = null;
                int LastUsedConceptOrder = int.MinValue;

                #region Process Left Input

                if (LeftInputInfoList != null)
                {
                    foreach (KeyValuePair<int, Tuple<Pattern_SLOT_RSHP_Info, List<InputInfo>>> LeftItem in LeftInputInfoList)
                    {
                        foreach (InputInfo Element in LeftItem.Value.Item2)
                        {
                            // Negations mark the whole RSHP set as negative and are left out of
                            // every group.
                            if (Element != null && Element.InputTerm != null && Element.InputTerm.IsANegation)
                            {
                                IsNegativeRSHP = true;
                            }
                            else
                            {
                                // The concept order is written onto the shared InputInfo, because
                                // the grouping step below reads it from there.
                                Element.ConceptOrderInRSHP = LeftItem.Key;

                                if (!MixedInputInfoList.ContainsKey(Element.AbsolutePosition))
                                {
                                    MixedInputInfoList.Add(Element.AbsolutePosition, new Tuple<Pattern_SLOT_RSHP_Info, InputInfo>(LeftItem.Value.Item1, Element));
                                }
                                else
                                {
                                    // Two InputInfos at the same absolute position on one side
                                    // make the whole call throw a plain Exception.
                                    throw new Exception();
                                }
                            }
                        }
                    }

                    if (MixedInputInfoList.Count > 0)
                    {
                        GroupOfRelationshipItems = new List<Tuple<Pattern_SLOT_RSHP_Info, InputInfo>>();

                        foreach (var InfoList in MixedInputInfoList.Values)
                        {
                            int ConceptOrder = InfoList.Item2.ConceptOrderInRSHP;

                            // A new group starts whenever the concept order fails to rise.
                            // Example: positions 3, 5, 8 and 9 with orders 1, 2, 1 and 2 give the
                            // groups [3,5] and [8,9].
                            if (ConceptOrder <= LastUsedConceptOrder)
                            {
                                SplittedInGroupsLeftInputInfoList.Add(GroupOfRelationshipItems);
                                GroupOfRelationshipItems = new List<Tuple<Pattern_SLOT_RSHP_Info, InputInfo>>();
                            }

                            GroupOfRelationshipItems.Add(InfoList);
                            LastUsedConceptOrder = ConceptOrder;
                        }

                        if (GroupOfRelationshipItems.Count > 0)
                        {
                            SplittedInGroupsLeftInputInfoList.Add(GroupOfRelationshipItems);
                        }
                    }
                }

                // The same sorted list is reused for the right side once it has been emptied.
                MixedInputInfoList.Clear();
                #endregion

                #region Process Right Input

                if (RightInputInfoList != null)
                {
                    foreach (KeyValuePair<int, Tuple<Pattern_SLOT_RSHP_Info, List<InputInfo>>> RightItem in RightInputInfoList)
                    {
                        foreach (InputInfo Element in RightItem.Value.Item2)
                        {
                            if (Element != null && Element.InputTerm != null && Element.InputTerm.IsANegation)
                            {
                                IsNegativeRSHP = true;
                            }
                            else
                            {
                                Element.ConceptOrderInRSHP = RightItem.Key;

                                if (!MixedInputInfoList.ContainsKey(Element.AbsolutePosition))
                                {
                                    MixedInputInfoList.Add(Element.AbsolutePosition, new Tuple<Pattern_SLOT_RSHP_Info, InputInfo>(RightItem.Value.Item1, Element));
                                }
                                else
                                {
                                    throw new Exception();
                                }
                            }
                        }
                    }

                    // The order tracker restarts so the first right element cannot close an empty
                    // group left over from the left side.
                    LastUsedConceptOrder = int.MinValue;   // Start minimal Point again

                    if (MixedInputInfoList.Count > 0)
                    {
                        GroupOfRelationshipItems = new List<Tuple<Pattern_SLOT_RSHP_Info, InputInfo>>();

                        foreach (var InfoList in MixedInputInfoList.Values)
                        {
                            int ConceptOrder = InfoList.Item2.ConceptOrderInRSHP;

                            if (ConceptOrder <= LastUsedConceptOrder)
                            {
                                SplittedInGroupsRightInputInfoList.Add(GroupOfRelationshipItems);
                                GroupOfRelationshipItems = new List<Tuple<Pattern_SLOT_RSHP_Info, InputInfo>>();
                            }

                            GroupOfRelationshipItems.Add(InfoList);
                            LastUsedConceptOrder = ConceptOrder;
                        }

                        if (GroupOfRelationshipItems.Count > 0)
                        {
                            SplittedInGroupsRightInputInfoList.Add(GroupOfRelationshipItems);
                        }
                    }
                }

                #endregion

                // Produce every combination possible
                foreach (List<Tuple<Pattern_SLOT_RSHP_Info, InputInfo>> LeftSideRSHPGroup in SplittedInGroupsLeftInputInfoList)
                {
                    // Each left group is paired with each right group: 2 left groups and 3 right
                    // groups give 6 RSHPs. When either side has no group, nothing is created.
                    foreach (List<Tuple<Pattern_SLOT_RSHP_Info, InputInfo>> RightSideRSHPGroup in SplittedInGroupsRightInputInfoList)
                    {
                        // Statement Availability
                        if (PatternOfTheVerb == null || !PatternOfTheVerb.DoNotFormalizeRSHPsIfNegative || !IsNegativeRSHP)
                        {
                            // A new RSHP with its own verb KE is created for each pair from the
                            // same verb InputInfo. KEsFromRSHPs keeps that InputInfo mapped to the
                            // first RSHP only.
                            oRSHP = this.CreateRSHPSide(Art, VerbSide, VerbInputInfo, out RotateKEsDueToVerbSemantics);

                            if (oRSHP != null)
                            {
                                oRSHP.Negative = IsNegativeRSHP;

                                Term TermToRepresentSide = null;

                                foreach (Tuple<Pattern_SLOT_RSHP_Info, InputInfo> Item in LeftSideRSHPGroup)
                                {
                                    // The term can be null. CreateKEAndControlInputInfo then still
                                    // records the InputInfo in KEsFromRSHPs, but CreateKE builds
                                    // no KE.
                                    TermToRepresentSide = this.GetAnAcceptedTerm(Item.Item2, Item.Item1);

                                    // Side 1 is left and side 2 is right. Rotation is off, and the
                                    // concept order stored on the InputInfo is narrowed to a byte.
                                    this.CreateKEAndControlInputInfo(oRSHP, TermToRepresentSide, 1, Item.Item2.AbsolutePosition, (byte)Item.Item2.ConceptOrderInRSHP, false, Item.Item2, VerbSide.PatternSLOT);
                                }

                                foreach (Tuple<Pattern_SLOT_RSHP_Info, InputInfo> Item in RightSideRSHPGroup)
                                {
                                    TermToRepresentSide = this.GetAnAcceptedTerm(Item.Item2, Item.Item1);

                                    this.CreateKEAndControlInputInfo(oRSHP, TermToRepresentSide, 2, Item.Item2.AbsolutePosition, (byte)Item.Item2.ConceptOrderInRSHP, false, Item.Item2, VerbSide.PatternSLOT);
                                }
                            }
                        }
                    }
                }

                // The working lists are emptied so their InputInfo references are released.
                MixedInputInfoList.Clear();
                MixedInputInfoList = null;

                foreach (List<Tuple<Pattern_SLOT_RSHP_Info, InputInfo>> TheList in SplittedInGroupsLeftInputInfoList)
                {
                    TheList.Clear();
                }

                SplittedInGroupsLeftInputInfoList.Clear();
                SplittedInGroupsLeftInputInfoList = null;

                foreach (List<Tuple<Pattern_SLOT_RSHP_Info, InputInfo>> TheList in SplittedInGroupsRightInputInfoList)
                {
                    TheList.Clear();
                }

                SplittedInGroupsRightInputInfoList.Clear();
                SplittedInGroupsRightInputInfoList = null;

                if (GroupOfRelationshipItems != null)
                {
                    GroupOfRelationshipItems.Clear();
                    GroupOfRelationshipItems = null;
                }
            }
            else
            {
                // A single RSHP holding every element of each side
                oRSHP = this.CreateRSHPSide(Art, VerbSide, VerbInputInfo, out RotateKEsDueToVerbSemantics);

                if (oRSHP != null)
                {
                    Term TermToRepresentSide = null;

                    if (LeftInputInfoList != null)
                    {
                        foreach (KeyValuePair<int, Tuple<Pattern_SLOT_RSHP_Info, List<InputInfo>>> LeftItem in LeftInputInfoList)
                        {
                            foreach (InputInfo Element in LeftItem.Value.Item2)
                            {
                                if (Element != null && Element.InputTerm != null && Element.InputTerm.IsANegation)
                                {
                                    IsNegativeRSHP = true;
                                }
                                else
                                {
                                    TermToRepresentSide = this.GetAnAcceptedTerm(Element, LeftItem.Value.Item1);

                                    // Here the concept order comes from the sorted-list key, which
                                    // is the SLOT's ConceptOrderOfTheSLOT.
                                    this.CreateKEAndControlInputInfo(oRSHP, TermToRepresentSide, 1, Element.AbsolutePosition, (byte)LeftItem.Key, false, Element, VerbSide.PatternSLOT);
                                }
                            }
                        }
                    }

                    if (RightInputInfoList != null)
                    {
                        foreach (KeyValuePair<int, Tuple<Pattern_SLOT_RSHP_Info, List<InputInfo>>> RightItem in RightInputInfoList)
                        {
                            foreach (InputInfo Element in RightItem.Value.Item2)
                            {
                                if (Element.InputTerm != null && Element.InputTerm.IsANegation)
                                {
                                    IsNegativeRSHP = true;
                                }
                                else
                                {
                                    TermToRepresentSide = this.GetAnAcceptedTerm(Element, RightItem.Value.Item1);

                                    this.CreateKEAndControlInputInfo(oRSHP, TermToRepresentSide, 2, Element.AbsolutePosition, (byte)RightItem.Key, false, Element, VerbSide.PatternSLOT);
                                }
                            }
                        }
                    }

                    oRSHP.Negative = IsNegativeRSHP;

                    // Unlike the cartesian branch, the RSHP is built first and discarded
                    // afterwards when it is negative and the verb's pattern forbids that.
                    if ((PatternOfTheVerb != null && PatternOfTheVerb.DoNotFormalizeRSHPsIfNegative) & IsNegativeRSHP)
                    {
                        this.DiscardRSHP(oRSHP);
                    }
                }
            }
        }

        /// <summary>
        /// Function to get that InputInfo Informationat the correct SLOT level information
        /// </summary>
        /// <param name="RSHPSide">The side of the RSHP to look for</param>
        /// <param name="ValidSLOTsStackClone">The stack of SLOTs travelled by the Pattern</param>
        /// <param name="InputInfoList_SortedByConceptOrder">The InputInfo found, sorted by concept order</param>
        private void GetInputInfos(Pattern_SLOT_RSHP_Info RSHPSide, Stack<SLOTNodeAndInputInfo> ValidSLOTsStackClone, ref SortedList<int, Tuple<Pattern_SLOT_RSHP_Info, List<InputInfo>>> InputInfoList_SortedByConceptOrder)
        {
            List<InputInfo> InputInfoList = null;
            List<InputInfo> LocalInputInfoList = null;

            // A non-repetitive side yields at most one InputInfo; a repetitive side yields every
            // matching stack element.
            if (!RSHPSide.RepetitiveRshpOfTheSLOT)
            {
                InputInfo InfoInList = this.GetInputInfo(RSHPSide, ValidSLOTsStackClone);

                if (InfoInList != null)
                {
                    InputInfoList = new List<InputInfo>();
                    InputInfoList.Add(InfoInList);
                }
            }
            else
            {
                InputInfoList = this.GetAllInputInfo(RSHPSide, ValidSLOTsStackClone);
            }

            if (InputInfoList != null && InputInfoList.Count > 0)
            {
                // The list is created only once something is found. null therefore tells
                // GenerateRSHP that no side of this role resolved.
                if (InputInfoList_SortedByConceptOrder == null)
                {
                    InputInfoList_SortedByConceptOrder = new SortedList<int, Tuple<Pattern_SLOT_RSHP_Info, List<InputInfo>>>();
                }

                // Sides sharing a concept order are merged into one entry. The first side's
                // Pattern_SLOT_RSHP_Info stays as Item1 and is used to choose terms for all merged
                // InputInfos.
                if (!InputInfoList_SortedByConceptOrder.ContainsKey(RSHPSide.ConceptOrderOfTheSLOT))
                {
                    InputInfoList_SortedByConceptOrder.Add(RSHPSide.ConceptOrderOfTheSLOT, new Tuple<Pattern_SLOT_RSHP_Info, List<InputInfo>>(RSHPSide, InputInfoList));
                }
                else
                {
                    // Now Lets merge both InputInfo lists
                    LocalInputInfoList = InputInfoList_SortedByConceptOrder[RSHPSide.ConceptOrderOfTheSLOT].Item2;

                    foreach (InputInfo OneInfo in InputInfoList)
                    {
                        LocalInputInfoList.Add(OneInfo);
                    }

                    // Only the temporary list is cleared; its InputInfos now live in the merged
                    // list.
                    InputInfoList.Clear();
                }
            }
        }

        /// <summary>
        /// Function to create an RSHPSide requested by the input RSHPSide and configured according to the information accompanied passed as parameter
        /// </summary>
        /// <param name="oArt">The Artifact in which the RSHP is created</param>
        /// <param name="RSHPSide">The verb side of the RSHP</param>
        /// <param name="InputInfoOrNull">The InputInfo of the verb, if any</param>
        /// <param name="RotateKEDueToVerbSemantics">if the KEs must go around due to the semantics of the verb</param>
        /// <returns>The RSHP created</returns>
        private RSHP CreateRSHPSide(Artifact oArt, Pattern_SLOT_RSHP_Info RSHPSide, InputInfo InputInfoOrNull, out bool RotateKEDueToVerbSemantics)
        {
            RotateKEDueToVerbSemantics = false;
            InputInfo InputInfoToAnalyzeAndCreate = InputInfoOrNull;

            bool IsArtificiallyCreatedInputInfo = false;

            Term TheAccompaniedTerm = null;

            // For an existing verb the term comes from the input. For a non-existing verb it comes
            // from the SLOT's TermRestriction, wrapped in a temporary InputInfo.
            if (!RSHPSide.RoleOfTheSLOT.IsNonExisting())
            {
                if (InputInfoToAnalyzeAndCreate != null && InputInfoToAnalyzeAndCreate.InputTerm != null)
                {
                    TheAccompaniedTerm = InputInfoToAnalyzeAndCreate.InputTerm;
                }
            }
            else if (RSHPSide.PatternSLOT != null && RSHPSide.PatternSLOT.TermRestriction != null)
            {
                TheAccompaniedTerm = RSHPSide.PatternSLOT.TermRestriction;

                InputInfoToAnalyzeAndCreate = new InputInfo(TheAccompaniedTerm, TheAccompaniedTerm.NormalizedName, TheAccompaniedTerm.Kind);

                IsArtificiallyCreatedInputInfo = true;
            }

            SemanticItem KindRSHP = null;

            // Example: the verb term has RSHP type T and the SLOT has semantic kind S. With the
            // priority flag on, the kind is T; with it off, the kind is S. Each falls back to the
            // other when missing.
            if (this.IndexConfiguration.PriorizeRSHP_Type_From_Verb)
            {
                if (TheAccompaniedTerm != null && TheAccompaniedTerm.RSHP_Type != null)
                {
                    KindRSHP = TheAccompaniedTerm.RSHP_Type;
                }
                else if (KindRSHP == null && RSHPSide.SemanticKindOfTheSLOT != null)
                {
                    KindRSHP = RSHPSide.SemanticKindOfTheSLOT;
                }
            }
            else
            {
                if (KindRSHP == null && RSHPSide.SemanticKindOfTheSLOT != null)
                {
                    KindRSHP = RSHPSide.SemanticKindOfTheSLOT;
                }
                else if (TheAccompaniedTerm != null && TheAccompaniedTerm.RSHP_Type != null)
                {
                    KindRSHP = TheAccompaniedTerm.RSHP_Type;
                }
            }

            // With neither source available, the engine's linguistic RSHP kind is used, so an RSHP
            // always has a kind.
            if (KindRSHP == null)
            {
                KindRSHP = this.LocalEngine.Semantics_LinguisticRSHP;
            }

            // All grammatical flags are passed as false or zero.
            bool IsPasive = false;
            bool IsPerfect = false;
            bool IsPower = false;
            byte IsQuestion = 0;
            bool IsNegation = false;
            bool IsConditional = false;
            int PerfectTense = 0;

            SemanticItem SubKindOfRSHP = RSHPSide.SubSemanticKindOfTheSLOT;
            int SubKindGroupID = RSHPSide.SubSemanticKindOfTheSLOT_GroupId;
            int VerbPositionInInput = 0;

            if (InputInfoToAnalyzeAndCreate != null)
            {
                // The verb KE's position is that of its InputInfo, or 0 when there is none.
                VerbPositionInInput = InputInfoToAnalyzeAndCreate.AbsolutePosition;
            }

            RSHP oRSHP = this.CreateRSHPWithoutKEs(oArt, KindRSHP, SubKindOfRSHP, SubKindGroupID, InputInfoToAnalyzeAndCreate, VerbPositionInInput, out RotateKEDueToVerbSemantics, IsPasive, IsPerfect, IsPower, IsQuestion, IsNegation, IsConditional, PerfectTense);

            // Only the temporary InputInfo built here is disposed, never one taken from the input.
            if (IsArtificiallyCreatedInputInfo && InputInfoToAnalyzeAndCreate != null)
            {
                InputInfoToAnalyzeAndCreate.Dispose();
                InputInfoToAnalyzeAndCreate = null;
            }

            return oRSHP;
        }

        /// <summary>
        /// Function to collect all InputInfo that represents a set of SLOTS that allows formalize an RSHP
        /// </summary>
        /// <param name="RSHPSide">The side of the RSHP to look for</param>
        /// <param name="ValidSLOTsStack">The stack of SLOTs travelled by the Pattern</param>
        /// <returns>All the InputInfo found</returns>
        private List<InputInfo> GetAllInputInfo(Pattern_SLOT_RSHP_Info RSHPSide, Stack<SLOTNodeAndInputInfo> ValidSLOTsStack)
        {
            List<InputInfo> AllInputInfo = null;

            // In all-elements mode the single return value is dropped and the list from the out
            // parameter is returned. It is null when nothing matched, or when the side is resolved
            // by position.
            this.GetInputInfoFunctionality(RSHPSide, ValidSLOTsStack, true, out AllInputInfo);

            return AllInputInfo;
        }

        /// <summary>
        /// This functions is the main function that determines the mapped objects on the pattern
        /// This function directioantes the logic in order to detect which mapped object collects the information
        /// and to which object type it is.
        /// </summary>
        /// <param name="RSHPSide">The positional line that determines the SLOT in the pattern to use for formalization</param>
        /// <param name="ValidSLOTsStack">The stack of objects that will be travelled to detect which SLOTS must be analized</param>
        /// <returns>The InputInfo found</returns>
        private InputInfo GetInputInfo(Pattern_SLOT_RSHP_Info RSHPSide, Stack<SLOTNodeAndInputInfo> ValidSLOTsStack)
        {
            List<InputInfo> AllInputInfo = null;

            // Single mode returns the first match and discards the out list.
            return this.GetInputInfoFunctionality(RSHPSide, ValidSLOTsStack, false, out AllInputInfo);
        }

        /// <summary>
        /// This functions is the main function that determines the mapped objects on the pattern
        /// This function directioantes the logic in order to detect which mapped object collects the information
        /// and to which object type it is.
        /// </summary>
        /// <param name="RSHPSide">The positional line that determines the SLOT in the pattern to use for formalization</param>
        /// <param name="ValidSLOTsStack">The stack of objects that will be travelled to detect which SLOTS must be analized</param>
        /// <returns>The InputInfo found</returns>
        private InputInfo GetInputInfoFunctionality(Pattern_SLOT_RSHP_Info RSHPSide, Stack<SLOTNodeAndInputInfo> ValidSLOTsStack, bool GetAllElements, out List<InputInfo> AllInputInfo)
        {
            AllInputInfo = null;

            // A non-existing SLOT has no stack element of its own. Its InputInfo is synthesised
            // from the term found for the side.
            if (!RSHPSide.PatternSLOT.IsNonExisting)
            {
                // To identify if the PatternElement is a Pattern, Term, Semantic Type, Order There may be combinations
                if (RSHPSide.PatternSLOT.PatternRestriction == null)
                {
                    // Without a sub-pattern the side's own SLOT is searched for in the stack.
                    return this.GetInputInfoForASLOTNode(RSHPSide, RSHPSide.PatternSLOT, ValidSLOTsStack, RSHPSide.StartIndexInStack, RSHPSide.EndIndexInStack, GetAllElements, out AllInputInfo);
                }
                else if (RSHPSide.SubPositionKindOfTheSLOT == RSHPSubPositionKind.SLOT)
                {
                    // When the side points at a SLOT inside its sub-pattern, that SLOT is searched
                    // for instead. A null SLOT reference falls through to null.
                    Pattern_SLOT SLOTElementFromSubPattern = RSHPSide.RSHP_Subpattern_Element_As_SLOT;

                    if (SLOTElementFromSubPattern != null)
                    {
                        return this.GetInputInfoForASLOTNode(RSHPSide, SLOTElementFromSubPattern, ValidSLOTsStack, RSHPSide.StartIndexInStack, RSHPSide.EndIndexInStack, GetAllElements, out AllInputInfo);
                    }
                }
                else if (RSHPSide.SubPositionKindOfTheSLOT == RSHPSubPositionKind.ROLE)
                {
                    // ROLE sides select stack SLOTs belonging to the sub-pattern or its
                    // descendants that carry the given role among their RSHP sides.
                    return this.GetInputInfoForCriteria(RSHPSide, RSHPSide.RSHP_Subpattern_Element_As_ROLE, RSHPSide.PatternSLOT.PatternRestriction, ValidSLOTsStack, RSHPSide.StartIndexInStack, RSHPSide.EndIndexInStack, GetAllElements, out AllInputInfo);
                }
                else if (RSHPSide.SubPositionKindOfTheSLOT == RSHPSubPositionKind.SEMANTICS)
                {
                    SemanticItem SemanticItemSLOTWithRole = RSHPSide.RSHP_Subpattern_Element_As_Semantic;

                    // 255 stands for no concept-order criterion, so only the semantic test
                    // applies.
                    return this.GetInputInfoForCriteria(RSHPSide, SemanticItemSLOTWithRole, null, 255, RSHPSide.PatternSLOT.PatternRestriction, ValidSLOTsStack, RSHPSide.StartIndexInStack, RSHPSide.EndIndexInStack, GetAllElements, out AllInputInfo);
                }
                else if (RSHPSide.SubPositionKindOfTheSLOT == RSHPSubPositionKind.TERM)
                {
                    Term_Tag TermTagSLOTWithRole = RSHPSide.RSHP_Subpattern_Element_As_Term_Tag;

                    return this.GetInputInfoForCriteria(RSHPSide, null, TermTagSLOTWithRole, 255, RSHPSide.PatternSLOT.PatternRestriction, ValidSLOTsStack, RSHPSide.StartIndexInStack, RSHPSide.EndIndexInStack, GetAllElements, out AllInputInfo);
                }
                else if (RSHPSide.SubPositionKindOfTheSLOT == RSHPSubPositionKind.CONCEPT_ORDER)
                {
                    int? InternalOrder = RSHPSide.RSHP_Subpattern_Element_As_ConceptOrder;

                    // A missing concept order becomes 0 through GetValueOrDefault and then takes
                    // part in the comparison as byte 0.
                    return this.GetInputInfoForCriteria(RSHPSide, null, null, (byte)InternalOrder.GetValueOrDefault(), RSHPSide.PatternSLOT.PatternRestriction, ValidSLOTsStack, RSHPSide.StartIndexInStack, RSHPSide.EndIndexInStack, GetAllElements, out AllInputInfo);
                }
                else if (RSHPSide.SubPositionKindOfTheSLOT == RSHPSubPositionKind.POSITION)
                {
                    int ? PositionInPhrase = RSHPSide.RSHP_Subpattern_Element_As_PositionIn_Phrase;

                    // Position lookups ignore the side's interval and the all-elements flag, and
                    // leave AllInputInfo null.
                    return this.GetInputInfoForCriteria(PositionInPhrase.GetValueOrDefault(), ValidSLOTsStack);
                }
            }
            else
            {
                // Without an InputInfo, GetAnAcceptedTerm gives a term only when the side's role
                // is non-existing. Otherwise the result is null.
                Term TheAccompaniedTerm = this.GetAnAcceptedTerm(null, RSHPSide);

                if (TheAccompaniedTerm != null)
                {
                    return new InputInfo(TheAccompaniedTerm);
                }
            }

            return null;
        }

        /// <summary>
        /// Function to collect the InputInfo according only by SLOT information
        /// </summary>
        /// <param name="TheSLOTToSearch">The SLOT to look for</param>
        /// <param name="ValidSLOTsStack">The stack of SLOTs travelled by the Pattern</param>
        /// <returns>The InputInfo found</returns>
        private InputInfo GetInputInfoForASLOTNode(Pattern_SLOT_RSHP_Info RSHPSide, Pattern_SLOT TheSLOTToSearch, Stack<SLOTNodeAndInputInfo> ValidSLOTsStack, int StartIndex, int EndIndex, bool GetAllElements, out List<InputInfo> AllInputInfo)
        {
            AllInputInfo = null;
            InputInfo TheFulfilledInfo = null;

            if (TheSLOTToSearch != null && ValidSLOTsStack != null)
            {
                // foreach on a Stack visits the most recently pushed element first, so in single
                // mode the latest matching SLOT wins.
                foreach (SLOTNodeAndInputInfo Element in ValidSLOTsStack)
                {
                    // SideUsedInRSHP stops one side from taking the same stack element twice. The
                    // flags stay set until CleanStackFlags runs at the end of GenerateRSHP.
                    if (Element.CorrelationIndex >= StartIndex
                        && Element.CorrelationIndex <= EndIndex
                        && Element.SideUsedInRSHP != RSHPSide
                        && Element.SLOTNode.Pattern_SLOT == TheSLOTToSearch)
                    {
                        // The element is marked even in single mode, so a second request for the
                        // same side moves on to the next match.
                        Element.SideUsedInRSHP = RSHPSide;

                        if (!GetAllElements)
                        {
                            return Element.FulfilledInputInfo;
                        }
                        else
                        {
                            if (AllInputInfo == null)
                            {
                                AllInputInfo = new List<InputInfo>();
                            }

                            AllInputInfo.Add(Element.FulfilledInputInfo);
                        }
                    }
                }
            }

            // Still null here. In all-elements mode the results travel only through AllInputInfo.
            return TheFulfilledInfo;
        }

        /// <summary>
        /// Function to collect the InputInfo according only by SLOT information
        /// </summary>
        /// <param name="SLOTKind">The role the SLOT must have</param>
        /// <param name="ValidSLOTsStack">The stack of SLOTs travelled by the Pattern</param>
        /// <returns>The InputInfo found</returns>
        private InputInfo GetInputInfoForCriteria(Pattern_SLOT_RSHP_Info RSHPSide, PatternSLOTKind SLOTKind, Pattern SubPattern, Stack<SLOTNodeAndInputInfo> ValidSLOTsStack, int StartIndex, int EndIndex, bool GetAllElements, out List<InputInfo> AllInputInfo)
        {
            AllInputInfo = null;
            InputInfo TheFulfilledInfo = null;

            // ElementAt on a Stack counts from the top, so starting at Count - 1 walks from the
            // first pushed element towards the last. That is the opposite direction to
            // GetInputInfoForASLOTNode.
            for (int i = ValidSLOTsStack.Count - 1; i >= 0; i += -1)
            {
                if (ValidSLOTsStack.ElementAt(i).CorrelationIndex >= StartIndex
                && ValidSLOTsStack.ElementAt(i).CorrelationIndex <= EndIndex)
                {
                    SLOTNodeAndInputInfo TheCandidate = ValidSLOTsStack.ElementAt(i);
                    SLOTNode TheStackSLOTNode = TheCandidate.SLOTNode;

                    // A stack SLOT qualifies when its pattern is the sub-pattern or one of its
                    // descendants. The indexer throws KeyNotFoundException if the sub-pattern's
                    // code is missing from AllSubPatternsOfAPattern.
                    if (TheStackSLOTNode.Pattern_SLOT.Pattern == SubPattern || (this.PatternsTree.AllSubPatternsOfAPattern[SubPattern.InternalCode].Contains(TheStackSLOTNode.Pattern_SLOT.Pattern.InternalCode)))
                    {
                        if (ValidSLOTsStack.ElementAt(i).SideUsedInRSHP != RSHPSide)
                        {
                            // The role test is made against the SLOT's RSHP sides, not against the
                            // RSHP side being resolved.
                            if (TheStackSLOTNode.Pattern_SLOT.RSHPs_Sides_Contains(SLOTKind))
                            {
                                ValidSLOTsStack.ElementAt(i).SideUsedInRSHP = RSHPSide;

                                if (!GetAllElements)
                                {
                                    return TheCandidate.FulfilledInputInfo;
                                }
                                else
                                {
                                    if (AllInputInfo == null)
                                    {
                                        AllInputInfo = new List<InputInfo>();
                                    }

                                    AllInputInfo.Add(TheCandidate.FulfilledInputInfo);
                                }
                            }
                        }
                    }
                }
            }

            return TheFulfilledInfo;
        }

        /// <summary>
        /// Function to collect the InputInfo according only by SLOT information
        /// </summary>
        /// <param name="ValidSLOTsStack">The stack of SLOTs travelled by the Pattern</param>
        /// <returns>The InputInfo found</returns>
        private InputInfo GetInputInfoForCriteria(Pattern_SLOT_RSHP_Info RSHPSide, SemanticItem Semantic, Term_Tag Term_Tag, byte Concept_Order, Pattern SubPattern, Stack<SLOTNodeAndInputInfo> ValidSLOTsStack, int StartIndex, int EndIndex, bool GetAllElements, out List<InputInfo> AllInputInfo)
        {
            AllInputInfo = null;
            InputInfo TheFulfilledInfo = null;

            // Remembers the last qualifying element that this same side had already taken. It is
            // returned as a fallback when nothing new is found, including in all-elements mode.
            SLOTNodeAndInputInfo TheRelevantCandidate = null;

            for (int i = ValidSLOTsStack.Count - 1; i >= 0; i += -1)
            {
                if (ValidSLOTsStack.ElementAt(i).CorrelationIndex >= StartIndex
                && ValidSLOTsStack.ElementAt(i).CorrelationIndex <= EndIndex)
                {
                    SLOTNodeAndInputInfo TheCandidate = ValidSLOTsStack.ElementAt(i);
                    SLOTNode TheStackSLOTNode = TheCandidate.SLOTNode;

                    if (TheStackSLOTNode.Pattern_SLOT.Pattern == SubPattern || (this.PatternsTree.AllSubPatternsOfAPattern[SubPattern.InternalCode].Contains(TheStackSLOTNode.Pattern_SLOT.Pattern.InternalCode)))
                    {
                        if (ValidSLOTsStack.ElementAt(i).SideUsedInRSHP != RSHPSide)
                        {
                            // The semantic criterion is tried first, then the term tag, then the
                            // concept order. Callers pass only one of them, so in practice one
                            // test applies.
                            if (Semantic != null && TheStackSLOTNode.Pattern_SLOT.SemanticRestriction != null && TheStackSLOTNode.Pattern_SLOT.SemanticRestriction.IsSemanticItemWithinMyAncestors(Semantic))
                            {
                                ValidSLOTsStack.ElementAt(i).SideUsedInRSHP = RSHPSide;

                                if (!GetAllElements)
                                {
                                    return TheCandidate.FulfilledInputInfo;
                                }
                                else
                                {
                                    if (AllInputInfo == null)
                                    {
                                        AllInputInfo = new List<InputInfo>();
                                    }

                                    AllInputInfo.Add(TheCandidate.FulfilledInputInfo);
                                }
                            }
                            else if (Term_Tag != null && TheStackSLOTNode.Pattern_SLOT.TermTagRestriction != null && TheStackSLOTNode.Pattern_SLOT.TermTagRestriction.IsTerm_TagWithinMyAncestors(Term_Tag))
                            {
                                ValidSLOTsStack.ElementAt(i).SideUsedInRSHP = RSHPSide;

                                if (!GetAllElements)
                                {
                                    return TheCandidate.FulfilledInputInfo;
                                }
                                else
                                {
                                    if (AllInputInfo == null)
                                    {
                                        AllInputInfo = new List<InputInfo>();
                                    }

                                    AllInputInfo.Add(TheCandidate.FulfilledInputInfo);
                                }
                            }
                            else if (Concept_Order != 255 && TheStackSLOTNode.Pattern_SLOT.RSHPs_Sides_Contains(Concept_Order))
                            {
                                ValidSLOTsStack.ElementAt(i).SideUsedInRSHP = RSHPSide;

                                if (!GetAllElements)
                                {
                                    return TheCandidate.FulfilledInputInfo;
                                }
                                else
                                {
                                    if (AllInputInfo == null)
                                    {
                                        AllInputInfo = new List<InputInfo>();
                                    }

                                    AllInputInfo.Add(TheCandidate.FulfilledInputInfo);
                                }
                            }
                        }
                        else
                        {
                            TheRelevantCandidate = ValidSLOTsStack.ElementAt(i);
                        }
                    }
                }
            }

            if (TheRelevantCandidate != null)
            {
                return TheRelevantCandidate.FulfilledInputInfo;
            }

            return TheFulfilledInfo;
        }

        /// <summary>
        /// Function to collect the FulfilledInputInfo according only by the PositionInPhrase information
        /// </summary>
        /// <param name="PositionInPhrase">The position in the phrase, starting at 1</param>
        /// <param name="ValidSLOTsStack">The stack of SLOTs travelled by the Pattern</param>
        /// <returns>The InputInfo found</returns>
        private InputInfo GetInputInfoForCriteria(int PositionInPhrase, Stack<SLOTNodeAndInputInfo> ValidSLOTsStack)
        {
            InputInfo TheFulfilledInfo = null;

            // Position 1 is the first pushed element and position Count is the top. Example: with
            // 4 elements, position 1 reads ElementAt(3). Values outside 1 to Count give null.
            if (PositionInPhrase > 0 && PositionInPhrase <= ValidSLOTsStack.Count)
            {
                TheFulfilledInfo = ValidSLOTsStack.ElementAt(ValidSLOTsStack.Count - PositionInPhrase).FulfilledInputInfo;
            }

            return TheFulfilledInfo;
        }

        /// <summary>
        /// Generates Relationships within multiple Elements in the same side based in results found by classifiers of different methods being used
        /// </summary>
        /// <param name="rememberRshpsByPattern">if the RSHPs generated must be returned</param>
        /// <param name="LeftSides">The left sides of the RSHP</param>
        /// <param name="RightSides">The right sides of the RSHP</param>
        /// <param name="oArt">The Artifact in which these RSHPs will be accomodated</param>
        /// <param name="ThePatternFulfilled">A Pattern that has been satysfied in the input aalysis of the text (NLP)</param>
        /// <param name="PhraseNumber">The input's phrase containing the InputInfo perfectly clasified in a Pattern</param>
        /// <param name="ValidSLOTsStackClone">A SLOT'S list of the travelled Pattern in the analysis of the text (NLP)</param>
        /// <returns>The RSHPs generated</returns>
        private List<RSHP> GenerateRSHPFromSameSideElements(bool rememberRshpsByPattern, List<Pattern_SLOT_RSHP_Info> LeftSides, List<Pattern_SLOT_RSHP_Info> RightSides, Artifact oArt, Pattern ThePatternFulfilled, int PhraseNumber, Stack<SLOTNodeAndInputInfo> ValidSLOTsStackClone)
        {
            List<RSHP> oRSHPs = null;
            RSHP oRSHP = null;

            int tLeft = 0;
            int tRight = 0;

            bool RotateKEsDueToVerbSemantics = false;
            InputInfo InputInfoToAnalyzeAndCreate = null;

            #region Left Side

            // A side needs at least two members to pair up; each unordered pair is tried once.
            // Three left sides give the pairs (0,1), (0,2) and (1,2).
            if (LeftSides != null && LeftSides.Count > 1)
            {
                Pattern_SLOT_RSHP_Info LeftSituation = null;
                Pattern_SLOT_RSHP_Info LeftCandidate = null;

                for (int i = 0; i <= LeftSides.Count - 1; i++)
                {
                    LeftSituation = LeftSides[i];

                    for (int j = i + 1; j <= LeftSides.Count - 1; j++)
                    {
                        tLeft = 0;
                        tRight = 0;
                        // The RSHP is created, and added to RSHPsProducedInternally, before its
                        // members are resolved. It is then discarded if either member fails.
                        oRSHP = this.CreateRSHPWithoutKEs(oArt, this.LocalEngine.Semantics_AssociationType, null, 0, null, 0, out RotateKEsDueToVerbSemantics);

                        LeftCandidate = LeftSides[j];

                        // The stack flags from the main RSHP step are still set here, so a side
                        // whose element was already taken resolves to another matching element or
                        // to null.
                        InputInfoToAnalyzeAndCreate = this.GetInputInfo(LeftSituation, ValidSLOTsStackClone);

                        // The first member of the pair goes to side 1 and the second to side 2.
                        if (this.CreateKESide(oRSHP, ThePatternFulfilled, InputInfoToAnalyzeAndCreate, true, LeftSituation, RotateKEsDueToVerbSemantics) != null)
                        {
                            tLeft++;
                        }

                        InputInfoToAnalyzeAndCreate = this.GetInputInfo(LeftCandidate, ValidSLOTsStackClone);
                        if (this.CreateKESide(oRSHP, ThePatternFulfilled, InputInfoToAnalyzeAndCreate, false, LeftCandidate, RotateKEsDueToVerbSemantics) != null)
                        {
                            tRight++;
                        }

                        // An association RSHP is kept only with exactly one KE on each side.
                        if (tLeft != 1 || tRight != 1)
                        {
                            this.DiscardRSHP(oRSHP);
                        }

                        // Only RSHPs not in the REMOVED state are listed. The kept ones also
                        // remain in RSHPsProducedInternally, which is how they reach the
                        // occurrence's RSHP list.
                        if (rememberRshpsByPattern && oRSHP != null && oRSHP.State != CAKEElementState.REMOVED)
                        {
                            if (oRSHPs == null)
                            {
                                oRSHPs = new List<RSHP>();
                            }

                            oRSHPs.Add(oRSHP);
                        }
                    }
                }
            }

            #endregion Left Side

            #region Right Side

            if (RightSides != null && RightSides.Count > 1)
            {
                Pattern_SLOT_RSHP_Info RightSituation = null;
                Pattern_SLOT_RSHP_Info RightCandidate = null;

                for (int i = 0; i <= RightSides.Count - 1; i++)
                {
                    RightSituation = RightSides[i];

                    for (int j = i + 1; j <= RightSides.Count - 1; j++)
                    {
                        tLeft = 0;
                        tRight = 0;
                        oRSHP = this.CreateRSHPWithoutKEs(oArt, this.LocalEngine.Semantics_AssociationType, null, 0, null, 0, out RotateKEsDueToVerbSemantics);

                        RightCandidate = RightSides[j];

                        InputInfoToAnalyzeAndCreate = this.GetInputInfo(RightSituation, ValidSLOTsStackClone);

                        // Pairs of right sides are laid out the same way, with the first member on
                        // side 1 and the second on side 2.
                        if (this.CreateKESide(oRSHP, ThePatternFulfilled, InputInfoToAnalyzeAndCreate, true, RightSituation, RotateKEsDueToVerbSemantics) != null)
                        {
                            tLeft++;
                        }

                        InputInfoToAnalyzeAndCreate = this.GetInputInfo(RightCandidate, ValidSLOTsStackClone);
                        if (this.CreateKESide(oRSHP, ThePatternFulfilled, InputInfoToAnalyzeAndCreate, false, RightCandidate, RotateKEsDueToVerbSemantics) != null)
                        {
                            tRight++;
                        }

                        if (tLeft != 1 || tRight != 1)
                        {
                            this.DiscardRSHP(oRSHP);
                        }

                        if (rememberRshpsByPattern && oRSHP != null && oRSHP.State != CAKEElementState.REMOVED)
                        {
                            if (oRSHPs == null)
                            {
                                oRSHPs = new List<RSHP>();
                            }

                            oRSHPs.Add(oRSHP);
                        }
                    }
                }
            }

            #endregion Right Side

            return oRSHPs;
        }

        /// <summary>
        /// Function to create and RSHP but NOT the KEs that it have
        /// </summary>
        /// <param name="oArtifact">Artifact in which the RSHP is created</param>
        /// <param name="Kind">General Kind of the RSHP to create</param>
        /// <param name="SubKind">SubKind og the RSHP to create</param>
        /// <param name="SubKindGroupId">SubKindGroup ID in case that the SubKind also takes a sense to adapt the custom information of the KEs</param>
        /// <param name="ActionTermInfo">InputInfo that has the information about the Term of the action</param>
        /// <param name="VerbPosition">Position where the Verb has been detected in the input</param>
        /// <param name="RotateKE">if the LeftSide is the Right one and an the KEs must go around</param>
        /// <param name="Pasive">Flag that represents a Pasive RSHP</param>
        /// <param name="Perfect">Flag that represents a flag</param>
        /// <param name="Power">Flag that represents a flag</param>
        /// <param name="Question">Byte that represents a flag for a question</param>
        /// <param name="Negation">Flag that represents a Negation</param>
        /// <param name="Conditional">Flag that represents a flag</param>
        /// <param name="Perfect_Tense">Integer that represents a flag</param>
        /// <returns>The RSHP created</returns>
        private RSHP CreateRSHPWithoutKEs(Artifact oArtifact, SemanticItem Kind, SemanticItem SubKind, int SubKindGroupId, InputInfo ActionTermInfo, int VerbPosition, out bool RotateKE, bool Pasive = false, bool Perfect = false, bool Power = false, byte Question = 0, bool Negation = false, bool Conditional = false, int Perfect_Tense = 0)
        {
            // No left or right InputInfo is passed, so the only KE this can create is the verb's.
            return this.CreateRSHP(oArtifact, Kind, SubKind, SubKindGroupId, null, null, ActionTermInfo, 0, 0, 0, 0, VerbPosition, out RotateKE, Pasive, Perfect, Power, Question, Negation, Conditional, Perfect_Tense, null);
        }

        /// <summary>
        /// Function to create and RSHP but NOT the KEs that it have
        /// </summary>
        /// <param name="oArtifact">Artifact in which the RSHP is created</param>
        /// <param name="Kind">General Kind of the RSHP to create</param>
        /// <param name="SubKind">SubKind og the RSHP to create</param>
        /// <param name="SubKindGroupId">SubKindGroup ID in case that the SubKind also takes a sense to adapt the custom information of the KEs</param>
        /// <param name="ActionTermInfo">InputInfo that has the information about the Term of the action</param>
        /// <param name="VerbPosition">Position where the Verb has been detected in the input</param>
        /// <param name="RotateKE">if the LeftSide is the Right one and an the KEs must go around</param>
        /// <param name="Pasive">Flag that represents a Pasive RSHP</param>
        /// <param name="Perfect">Flag that represents a flag</param>
        /// <param name="Power">Flag that represents a flag</param>
        /// <param name="Question">Byte that represents a flag for a question</param>
        /// <param name="Negation">Flag that represents a Negation</param>
        /// <param name="Conditional">Flag that represents a flag</param>
        /// <param name="Perfect_Tense">Integer that represents a flag</param>
        /// <returns>The RSHP created</returns>
        private RSHP CreateRSHP(Artifact oArtifact, SemanticItem Kind, SemanticItem SubKind, int SubKindGroupId, InputInfo LeftTermInfo, InputInfo RightTermInfo, InputInfo ActionTermInfo, int LeftPosition, byte LeftConcept_order, int RightPosition, byte RightConcept_Order, int VerbPosition, out bool RotateKE, bool Pasive = false, bool Perfect = false, bool Power = false, byte Question = 0, bool Negation = false, bool Conditional = false, int Perfect_Tense = 0, Pattern_SLOT MyPatternSLOT = null)
        {
            RSHP oRSHP = null;

            RotateKE = false;

            if (oArtifact != null && Kind != null)
            {
                // A kind that rotates is replaced by its root kind when the root does not rotate,
                // and RotateKE is raised. When both rotate, the kind stays and nothing is rotated.
                if (Kind.RotateConcept)
                {
                    if (!Kind.RootNormalizedSemanticItem().RotateConcept)
                    {
                        Kind = Kind.RootNormalizedSemanticItem();

                        RotateKE = true;
                    }
                    else
                    {
                        RotateKE = false;
                    }
                }
                else
                {
                    RotateKE = false;
                }

                // RemoveLibId_Internal is called only on kinds and sub-kinds in the NEW state.
                if (Kind != null && Kind.State == CAKEElementState.NEW)
                {
                    Kind.RemoveLibId_Internal();
                }

                if (SubKind != null && SubKind.State == CAKEElementState.NEW)
                {
                    SubKind.RemoveLibId_Internal();
                }

                // To Create The RSHP
                oRSHP = new RSHP(oArtifact, true, Kind, SubKind, SubKindGroupId, Negation, Conditional, Perfect_Tense, false, Power, Perfect, Pasive, Question, 100, 0);

                // The RSHP enters the produced list before its KEs exist, so a discard has to take
                // it out again.
                if (InsertFormalizationsInInputInfo)
                {
                    this.RSHPsProducedInternally.Add(oRSHP);
                }

                #region Assign Priority over the produced RSHP
                // Rank is set after construction; the constructor also receives 100.
                this.CalculateRSHPRank(oRSHP);
                #endregion

                #region Verb Side

                if (ActionTermInfo != null && ActionTermInfo.InputTerm != null)
                {
                    // The verb KE always uses side 0 and concept order 0, which CreateKE leaves
                    // unchanged.
                    this.CreateKEAndControlInputInfo(oRSHP, ActionTermInfo.InputTerm, 0, VerbPosition, 0, false, ActionTermInfo, MyPatternSLOT);
                }

                #endregion Verb Side

                #region Left Side

                if (LeftTermInfo != null && LeftTermInfo.InputTerm != null)
                {
                    // Left and right KEs receive RotateKE, which CreateKE uses only when the
                    // concept order is 0.
                    this.CreateKEAndControlInputInfo(oRSHP, LeftTermInfo.InputTerm, 1, LeftPosition, LeftConcept_order, RotateKE, LeftTermInfo, MyPatternSLOT);
                }

                #endregion Left Side

                #region Right Side

                if (RightTermInfo != null && RightTermInfo.InputTerm != null)
                {
                    this.CreateKEAndControlInputInfo(oRSHP, RightTermInfo.InputTerm, 2, RightPosition, RightConcept_Order, RotateKE, RightTermInfo, MyPatternSLOT);
                }

                #endregion Right Side
            }

            return oRSHP;
        }

        /// <summary>
        /// Discards a relationship that is not kept: its InputInfos are freed from KEsFromRSHPs, it
        /// leaves the produced list and is removed.
        /// </summary>
        private void DiscardRSHP(RSHP rshp)
        {
            // Map entries are removed first, while the RSHP still identifies them, then the RSHP
            // leaves the produced list and is removed.
            this.RemoveKEsFromRSHP(rshp);
            this.RSHPsProducedInternally.Remove(rshp);
            rshp.Remove();
        }

        private void RemoveKEsFromRSHP(RSHP RSHP)
        {
            List<InputInfo> KeysToRemove = new List<InputInfo>();
            KeyValuePair<InputInfo, RSHP> FoundElement;

            // Entries are scanned from the end, and the scan stops at the first entry owned by
            // another RSHP, so only a trailing run is removed. Example: with a→R1, b→R2, c→R2,
            // discarding R2 removes c and b. An entry of R2 placed before R1's stays.
            for (int i = this.KEsFromRSHPs.Count - 1; i >= 0; i += -1)
            {
                FoundElement = this.KEsFromRSHPs.ElementAt(i);

                if (FoundElement.Value != RSHP)
                {
                    break;
                }

                KeysToRemove.Add(FoundElement.Key);
            }

            foreach (InputInfo ItemToRemove in KeysToRemove)
            {
                this.KEsFromRSHPs.Remove(ItemToRemove);
            }

            KeysToRemove.Clear();
            KeysToRemove = null;
        }

        /// <summary>
        /// Determines the importance grade of an RSHP compared to other RSHPs in the current Artifact
        /// </summary>
        /// <param name="oRSHP">An RSHP to asign the rank parameter</param>
        internal void CalculateRSHPRank(RSHP oRSHP)
        {
            // Every RSHP receives the same rank of 100.
            oRSHP.Rank = 100;
        }

        private void CleanStackFlags(Stack<SLOTNodeAndInputInfo> ValidSLOTsStack)
        {
            // Clearing the flags lets the next template or occurrence take any stack element
            // again.
            foreach (SLOTNodeAndInputInfo Item in ValidSLOTsStack)
            {
                Item.SideUsedInRSHP = null;
            }
        }
        #endregion Common Functions for RSHPs

        #region Basic Artefacts Generators

        /// <summary>
        /// Generates the basic Occurrences in an Input based on InputInfo objects detected by a parsing process
        /// This elements need to be games in a List othat returned By the FillValidInputTerms Function.
        /// </summary>
        /// <param name="UserTerms">The valid terms detected int the input preipusly fillid by the Fillvalid Input terms function</param>
        /// <param name="Artifact">The Artifact in which the Occurrences are created</param>
        private void GenerateOccurrences(List<InputInfo> UserTerms, Cake.Engine.Artifact Artifact)
        {
            // Without input terms or an artifact, no occurrence is created.
            if (UserTerms != null && Artifact != null)
            {
                Term OccurrenceTerm = null;
                int PreviousIdTermAnalyzed;

                foreach (InputInfo InfoElement in UserTerms)
                {
                    // Reset for each element, so the sub-token check compares only with the term
                    // of this element's own occurrence.
                    PreviousIdTermAnalyzed = 0;

                    if (InfoElement.CanBeFormalizedAsOccurence)
                    {
                        // InputInfos already used in an RSHP produce no occurrence of their own.
                        if (!this.KEsFromRSHPs.ContainsKey(InfoElement))
                        {
                            OccurrenceTerm = this.GetAnAcceptedTerm(InfoElement, null);

                            if (OccurrenceTerm != null)
                            {
                                PreviousIdTermAnalyzed = OccurrenceTerm.InternalCode;
                                // The accepted term is written back, for example when a number has
                                // been replaced by the generic number term.
                                InfoElement.InputTerm = OccurrenceTerm;

                                this.GenerateOccurrence(Artifact, InfoElement.InputTerm, InfoElement.AbsolutePosition, 1);
                            }
                        }

                        // Sub-tokens of a compound get occurrences even when the compound itself
                        // was used in an RSHP. A sub-token whose term equals the compound's own
                        // occurrence term is skipped; when the compound was skipped, the
                        // comparison value is 0.
                        if (this.IndexConfiguration.GenerateOccurrencesForCompoundTerms && InfoElement.SubTokens != null && InfoElement.SubTokens.Count > 0 && this.IsValidType(InfoElement))
                        {
                            foreach (InputInfo InfoSubElement in InfoElement.SubTokens)
                            {
                                OccurrenceTerm = this.GetAnAcceptedTerm(InfoSubElement, null);

                                if (OccurrenceTerm != null && OccurrenceTerm.InternalCode != PreviousIdTermAnalyzed)
                                {
                                    InfoSubElement.InputTerm = OccurrenceTerm;

                                    this.GenerateOccurrence(Artifact, InfoSubElement.InputTerm, InfoSubElement.AbsolutePosition, 1);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Generates a Single Occurrence of a Term in the current Input Sentence
        /// </summary>
        /// <param name="oTerm">Term to generate as a single occurrence</param>
        /// <param name="AbsolutePosition">Position of the Term in the input</param>
        /// <returns>the KE bound to the Cake engine</returns>
        private KE GenerateOccurrence(Artifact oArtifact, Term oTerm, int AbsolutePosition, byte ConceptOrder)
        {
            if (oTerm != null)
            {
                // The occurrence KE is attached to the artifact itself rather than to an RSHP,
                // with the concept order given by the caller.
                return new KE(oArtifact, oTerm, ConceptOrder, AbsolutePosition, 0, 0, 0);
            }

            return null;
        }

        private KE CreateKESide(RSHP oRSHP, Pattern phrasePattern, InputInfo InputInfo, bool IsLeftSide, Pattern_SLOT_RSHP_Info RSHPSide, bool RotateKE)
        {
            Term TheAccompaniedTerm = null;
            KE oKE = null;

            // Without an InputInfo the KE is placed at position 0.
            int AbsolutePosition = 0;
            byte VSide = 0;

            if (InputInfo != null)
            {
                AbsolutePosition = InputInfo.AbsolutePosition;
            }

            if (IsLeftSide)
            {
                VSide = 1;
            }
            else
            {
                VSide = 2;
            }

            // For a non-existing role the term comes from the SLOT, so a KE can exist without any
            // InputInfo.
            TheAccompaniedTerm = this.GetAnAcceptedTerm(InputInfo, RSHPSide);

            if (TheAccompaniedTerm != null)
            {
                // When no term is accepted, nothing is recorded in KEsFromRSHPs and null is
                // returned, which callers count as a missing KE.
                oKE = this.CreateKEAndControlInputInfo(oRSHP, TheAccompaniedTerm, VSide, AbsolutePosition, RSHPSide.ConceptOrderOfTheSLOT, RotateKE, InputInfo, RSHPSide.PatternSLOT);
            }

            return oKE;
        }

        private KE CreateKEAndControlInputInfo(RSHP oRSHP, Term oTerm, byte KESide, int AbsolutePosition, byte ConceptOrder, bool RotateKE, InputInfo InputInfo, Pattern_SLOT MyPatternSLOT)
        {
            // The first RSHP to use an InputInfo keeps it, and the entry is added even when
            // CreateKE then builds nothing because the term is null.
            if (InputInfo != null && !this.KEsFromRSHPs.ContainsKey(InputInfo))
            {
                this.KEsFromRSHPs.Add(InputInfo, oRSHP);
            }

            return this.CreateKE(oRSHP, oTerm, KESide, AbsolutePosition, ConceptOrder, RotateKE, MyPatternSLOT);
        }

        private KE CreateKE(RSHP oRSHP, Term oTerm, byte KESide, int AbsolutePosition, byte ConceptOrder, bool RotateKE, Pattern_SLOT MyPatternSLOT)
        {
            KE oKE = null;

            if (oTerm != null)
            {
                // Only left and right KEs with concept order 0 are remapped. Left gives 1, or 2
                // when rotated; right gives 2, or 1 when rotated. A symmetrical kind always gives
                // 1. Example: an unrotated right KE with order 0 gets 2.
                if (ConceptOrder == 0 & KESide != 0)
                {
                    if (KESide == 1)
                    {
                        if (oRSHP.Kind.IsSymmetrical)
                        {
                            ConceptOrder = 1;
                        }
                        else if (RotateKE)
                        {
                            ConceptOrder = 2;
                        }
                        else
                        {
                            ConceptOrder = 1;
                        }
                    }
                    else
                    {
                        if (oRSHP.Kind.IsSymmetrical)
                        {
                            ConceptOrder = 1;
                        }
                        else if (RotateKE)
                        {
                            ConceptOrder = 1;
                        }
                        else
                        {
                            ConceptOrder = 2;
                        }
                    }
                }

                oKE = new KE(oRSHP, oTerm, ConceptOrder, AbsolutePosition, 0, 0, 0);
                // The KE keeps the SLOT that produced it; this is null for KEs made through
                // CreateRSHPWithoutKEs.
                oKE.Pattern_SLOT = MyPatternSLOT;
            }

            return oKE;
        }

        /// <summary>
        /// Function to get aList of Terms that complies the information found in the input InputInfoList and a given weight and KESide (Left or Right)
        /// This list has been bound to Terms in the C-A-K-E database and may be used by other algorithms or in your own to invoque for example a WebService,
        /// or just for inferences. 
        /// </summary>
        /// <param name="InputInfo">List in which relationships will be generated</param>
        /// <param name="RSHPSide">The side of the RSHP for which the Term is requested, if any</param>
        /// <returns>A Cake term bound to the Cake engine which will be used to form KEs in an RSHP</returns>
        private Term GetAnAcceptedTerm(InputInfo InputInfo, Pattern_SLOT_RSHP_Info RSHPSide)
        {
            Term TheAccompaniedTerm = null;

            // Any InputInfo, or a side whose role is not non-existing, is resolved from the input.
            // A non-existing role always takes the SLOT's term.
            if (RSHPSide == null || !RSHPSide.RoleOfTheSLOT.IsNonExisting())
            {
                // An unclassified input is rejected when unclassified terms are off and the
                // tokenizer did not identify it.
                if (InputInfo != null && InputInfo.InputTerm == null && !this.IndexConfiguration.GenerateUnclassifiedTerms && !InputInfo.IdentifiedInTheTokenizationStage)
                {
                    return null;
                }
                else if (InputInfo != null && InputInfo.InputTerm != null)
                {
                    // Numbers can be replaced by the engine's generic number term. A null tag
                    // makes the comparison false through the null-conditional operator.
                    if (this.IndexConfiguration.UseGenericNumbersInsteadOfNumbers && InputInfo.InputTerm_Tag?.InternalCode == InputInfo.InputTerm.Engine.NumberType.InternalCode)
                    {
                        TheAccompaniedTerm = InputInfo.InputTerm.Engine.GenericNumberTerm;
                    }
                    else if (this.IsValidType(InputInfo) || RSHPSide != null)
                    {
                        TheAccompaniedTerm = InputInfo.InputTerm;
                    }
                }
                else if (InputInfo != null && InputInfo.SelectedCandidate != null && InputInfo.SelectedCandidate.InputTerm != null)
                {
                    if (this.IsValidType(InputInfo.SelectedCandidate) || RSHPSide != null)
                    {
                        TheAccompaniedTerm = InputInfo.SelectedCandidate.InputTerm;
                    }
                }
                else if (InputInfo != null && InputInfo.SelectedCandidate != null && InputInfo.SelectedCandidate.InputText != null && InputInfo.SelectedCandidate.InputTerm_Tag != null)
                {
                    if (this.IndexConfiguration.GenerateUnclassifiedTerms || InputInfo.IdentifiedInTheTokenizationStage)
                    {
                        if (this.IsValidType(InputInfo.SelectedCandidate))
                        {
                            if (this.IndexConfiguration.GenerateUnclassifiedTerms)
                            {
                                // The term is looked up or created in the engine's working
                                // language from the candidate's text, tag and semantics.
                                TheAccompaniedTerm = this.LocalEngine.GetLoadOrCreateTerm(InputInfo.SelectedCandidate.InputText, InputInfo.SelectedCandidate.InputTerm_Tag, this.LocalEngine.WorkingLanguage, InputInfo.SelectedCandidate.InputSemantics);
                            }
                            else if (this.IndexConfiguration.UseGenericNumbersInsteadOfNumbers && InputInfo.SelectedCandidate.InputTerm_Tag.InternalCode == InputInfo.SelectedCandidate.InputTerm_Tag.Engine.NumberType.InternalCode)
                            {
                                TheAccompaniedTerm = InputInfo.SelectedCandidate.InputTerm_Tag.Engine.GenericNumberTerm;
                            }

                            if (InputInfo.IdentifiedInTheTokenizationStage && TheAccompaniedTerm != null)
                            {
                                // Terms that come from the tokenization stage are flagged as
                                // belonging to the domain.
                                TheAccompaniedTerm.BelongsToDomain = true;
                            }
                        }
                    }
                }
                else
                {
                    // Last resort: the raw input text is made into a term under the same
                    // configuration rules as the candidate branch.
                    if (InputInfo != null && !string.IsNullOrEmpty(InputInfo.InputText) && InputInfo.InputTerm_Tag != null && (this.IndexConfiguration.GenerateUnclassifiedTerms || InputInfo.IdentifiedInTheTokenizationStage))
                    {
                        if (this.IsValidType(InputInfo))
                        {
                            if (this.IndexConfiguration.GenerateUnclassifiedTerms)
                            {
                                TheAccompaniedTerm = this.LocalEngine.GetLoadOrCreateTerm(InputInfo.InputText, InputInfo.InputTerm_Tag, this.LocalEngine.WorkingLanguage, InputInfo.InputSemantics);
                            }
                            else if (this.IndexConfiguration.UseGenericNumbersInsteadOfNumbers && InputInfo.InputTerm_Tag.InternalCode == InputInfo.InputTerm_Tag.Engine.NumberType.InternalCode)
                            {
                                TheAccompaniedTerm = InputInfo.InputTerm_Tag.Engine.GenericNumberTerm;
                            }

                            if (InputInfo.IdentifiedInTheTokenizationStage && TheAccompaniedTerm != null)
                            {
                                TheAccompaniedTerm.BelongsToDomain = true;
                            }
                        }
                    }
                }
            }
            else
            {
                // A non-existing SLOT must carry a term unless it is a verb. A verb without one
                // gives a null term and therefore no KE.
                if (RSHPSide.PatternSLOT.TermRestriction == null && !RSHPSide.RoleOfTheSLOT.IsVerb())
                {
                    throw new Exception("The Pattern with code " + RSHPSide.PatternSLOT.Pattern.InternalCode.ToString() + " Does not have a Term for a Not existing SLOT");
                }

                TheAccompaniedTerm = RSHPSide.PatternSLOT.TermRestriction;
            }

            // Terms already in the REMOVED state are refused, so callers never attach a removed
            // term.
            return TheAccompaniedTerm != null && TheAccompaniedTerm.State != CAKEElementState.REMOVED ? TheAccompaniedTerm : null;
        }

        private bool IsValidType(InputInfo InputInfo)
        {
            Term_Tag TermTag = InputInfo.GetTermTag();

            // The InputInfo's tag code must be in ClassifiableTags; the tag returned by GetTermTag
            // is used without a null check.
            return this.IndexConfiguration.ClassifiableTags.Contains(TermTag.InternalCode);
        }

        #endregion
    }
}
