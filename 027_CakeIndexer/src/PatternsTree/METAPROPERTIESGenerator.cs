/*
 * Turns the pattern matches recorded in an AuthoringInfo into Meta records on an Artifact. For
 * every matched RestrictionInfo, each METAPROPERTY definition of its pattern yields metas whose
 * tag and value come either from constant strings or from inputs captured by slots on the
 * matched-slot stack. GenerateMETAPROPERTIES runs the simple pattern groups and then the complex
 * ones through ProcessValidPattern, which calls GenerateMETAPROPERTY once per definition. That
 * method builds the attribute side, then fills or multiplies the value side, and removes metas
 * whose value cannot be filled. Surviving metas collect in the shared MetasProducedInternally list
 * and are attached to the RestrictionInfo, while NextComplexMetaIDTreated carries the ID that
 * related metas share; both fields are rewritten during every run, so one instance handles one
 * generation at a time.
 */
#region using directives
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Cake.Engine;
using Cake.Engine.Enums;
#endregion
namespace Cake.Indexer.PatternsTree
{
   /// <summary>
   /// This class allows to full a fake restriction in order to obtain an interpretation 
   /// more explicit for the final user. Since text token are processed from right to left, 
   /// many words are interpreted in an erroneous order giving more or less correct results
   /// depending on the input text.
   /// 
   /// This class allows to reverse the order, ordering results as
   /// if input text were processed from left to right using proximity as similarity value
   /// </summary>
   //---------------------------------------------------------------------------------
   public class METAPROPERTIESGenerator
   {
      //-----------------------------------------------------------
      #region Public Constants
      /// <summary>
      /// In case of slots contain a list of slots to be processed, this is the separator
      /// for spliting text
      /// </summary>
      public const string MetapropertiesListOfSlotSeparator = " ";

      #endregion
      //-----------------------------------------------------------
      #region Private Members
      CAKEEngine LocalEngine;
      /// <summary>
      /// Its GenerateMetas flag gates both generation passes; when it is false the artifact is
      /// returned as passed and is not even cleared.
      /// </summary>
      IndexerConfiguration IndexerConfiguration;
      /// <summary>
      /// Scratch list shared by every builder method. Each one adds the Meta objects it creates
      /// here, GenerateMETAPROPERTY returns this same list object, and ProcessValidPattern hands it
      /// to the RestrictionInfo and then clears it before the next METAPROPERTY definition.
      /// </summary>
      List<Meta> MetasProducedInternally;
      /// <summary>
      /// Complex ID stamped onto new metas by FillMetaWithFormalizationInfo. ProcessValidPattern
      /// sets it for each definition, and 0 means the meta's ComplexMetaID is left alone.
      /// </summary>
      int NextComplexMetaIDTreated = 0;
      /// <summary>
      /// Set to true here and not changed in this class, so every created Meta is recorded in
      /// MetasProducedInternally; with false, no created meta would be handed to the
      /// RestrictionInfo and the template removals would find nothing to take out of the list.
      /// </summary>
      bool InsertFormalizationsInInputInfo = true;
      /// <summary>
      /// Caps the number of value-slot groups combined in GenerateMETAPROPERTY. Because the check
      /// runs after the group counter is incremented and uses &gt;=, a value of 5 lets at most 4
      /// groups take part.
      /// </summary>
      int cMaxAllowedCartesianProductGroups = 5;
      #endregion
      //-----------------------------------------------------------
      #region Constructors
      /// <summary>
      /// This class allows to full a fake restriction in order to obtain an interpretation 
      /// more explicit for the final user. Since text token are processed from right to left, 
      /// many words are interpreted in an erroneous order giving more or less correct results
      /// depending on the input text.
      /// 
      /// This class allows to reverse the order, ordering results as
      /// if input text were processed from left to right using proximity as similarity value
      /// 
      /// </summary>
      /// <param name="Engine">CAKEEngine object to be used</param>
      /// <param name="indexerConfiguration">The indexer configuration</param>
      //------------------------------------------------------------------------------------------------
      public METAPROPERTIESGenerator(CAKEEngine Engine, IndexerConfiguration indexerConfiguration)
      {
         // All setup lives in Init; calling Init again later swaps the engine and configuration
         // and starts a fresh MetasProducedInternally list.
         Init(Engine, indexerConfiguration);
      }
      #endregion
      //-----------------------------------------------------------
      #region Public Methods
      //------------------------------------------------------------
      /// <summary>
      /// This routine clears the memory used during the last Token object processing
      /// </summary>
      //--------------------------------------------
      public void Clear()
      {
         // Empties only the shared scratch list; the engine, the configuration and the complex-ID
         // counter keep their values.
         MetasProducedInternally.Clear();
      }

      //------------------------------------------------------------
      /// <summary>
      /// Stores the engine and configuration, preloads the METAPROPERTIES of every pattern
      /// and prepares the internal list of produced metas
      /// </summary>
      /// <param name="Engine">CAKEEngine object to be used</param>
      /// <param name="indexerConfiguration">The indexer configuration</param>
      //--------------------------------------------
      internal void Init(CAKEEngine Engine, IndexerConfiguration indexerConfiguration)
      {
         // LocalEngine is read again later for NounType when combined value candidates are built.
         LocalEngine = Engine;
         this.IndexerConfiguration = indexerConfiguration;
         // METAPROPERTIES(false) is called once per pattern and its result is dropped here; the
         // same call is made again for each matched pattern in ProcessValidPattern.
         foreach (Pattern oPattern in LocalEngine.Patterns.Values)
         {
            oPattern.METAPROPERTIES(false);
         }
         // A new list replaces any earlier one, so metas gathered before a re-Init are not kept
         // here.
         MetasProducedInternally = new List<Meta>();
      }

      /// <summary>
      ///   This routine allows to full a fake restriction in order to obtain an interpretation 
      ///    more explicit for the final user. Since text token are processed from right to left, 
      ///    many words are interpreted in an erroneous order giving more or less correct results
      ///    depending on the input text.
      ///    This class allows to reverse the order, ordering results as
      ///    if input text were processed from left to right using proximity as similarity value
      /// </summary>
      /// <param name="IndexInfo">AuthoringInfo object containing the nodes of the RestrictionInfo object</param>
      /// <param name="ArtifactToUse">Artifact to be used for inserting metaproperties</param>
      /// <param name="DeleteArtifactContent">Boolean parameter to determine if the existing content of the
      /// Artifact must be removed before producing METAPROPERTIES corresponding to this object attributes</param>
      /// <param name="MustGenerateSummary">bool indicating if a summary artifact element for the sentence has been 
      /// created</param>
      /// <returns></returns>
      //----------------------------------------------------------------------------------------------------------------
      public Artifact GenerateMETAPROPERTIES(AuthoringInfo IndexInfo, Artifact ArtifactToUse, bool DeleteArtifactContent,
         ref bool MustGenerateSummary)
      {
         // Simple patterns run first and honour DeleteArtifactContent; the complex pass below
         // always passes false, so it cannot wipe the metas just written.
         ArtifactToUse = GenerateMETAPROPERTIES(IndexInfo, ArtifactToUse, DeleteArtifactContent, ref MustGenerateSummary,
            IndexInfo.ValidPatterns);

         ArtifactToUse = GenerateMETAPROPERTIESForComplexPatterns(IndexInfo, ArtifactToUse, false, ref MustGenerateSummary,
                                                                  IndexInfo.ValidComplexPatterns);

         return ArtifactToUse;
      }
      /// <summary>
      /// Scans the artifact's metas once. It starts at 1 and adds one each time a meta's
      /// ComplexMetaID is at least the current value. With metas holding 0, 1 and 2 in that order,
      /// the count goes 1 to 2 to 3, and 3 is returned, one past the highest ID seen. Each meta
      /// raises the result by at most one, and an artifact with no complex metas yields 1.
      /// </summary>
      int GetNextComplexIDInMetaProperties(Artifact ArtifactToUse)
      {
         int MaxCompIDInArtifact = 1;
         foreach (Meta oMeta in ArtifactToUse.MetaProperties)
         {
            if (oMeta.ComplexMetaID >= MaxCompIDInArtifact)
               MaxCompIDInArtifact++;
         }
         return MaxCompIDInArtifact;
      }
      //-------------------------------------------------------------------------------------------------
      public Artifact GenerateMETAPROPERTIES(AuthoringInfo IndexInfo, Artifact ArtifactToUse, bool DeleteArtifactContent,
                                             ref bool MustGenerateSummary,
                                             Dictionary<int, List<RestrictionInfo>> ValidPatternsToStudy)
      {
         // Nothing is done, and the artifact comes back as passed, when any input is null or metas
         // are disabled in the configuration.
         if (IndexInfo != null && ValidPatternsToStudy != null && ArtifactToUse != null && IndexerConfiguration.GenerateMetas)
         {
            if (DeleteArtifactContent)
               ArtifactToUse.DeleteContents();
           // Groups are visited in reverse of the dictionary's enumeration order. Only each
           // group's RestrictionInfo list is used, not its key.
           foreach (var ValidPatternsList in ValidPatternsToStudy.Reverse())
           {
             ProcessValidPattern(ValidPatternsList.Value,ArtifactToUse, ref MustGenerateSummary);
           }

         }
         return ArtifactToUse;
      }
      #endregion
      //-------------------------------------------------------------------------------------------------
      public Artifact GenerateMETAPROPERTIESForComplexPatterns(AuthoringInfo IndexInfo, Artifact ArtifactToUse, bool DeleteArtifactContent,
                                                               ref bool MustGenerateSummary,
                                                               Dictionary<int, Tuple<List<RestrictionInfo>, Dictionary<int, List<AuthoringInfo>>>> ValidComplexPatternsToStudy)
      {
        // Same guards as the simple pass; when called from the public entry point,
        // DeleteArtifactContent is false.
        if (IndexInfo != null && ValidComplexPatternsToStudy != null && ArtifactToUse != null && IndexerConfiguration.GenerateMetas)
        {
          if (DeleteArtifactContent)
            ArtifactToUse.DeleteContents();

          // Each entry is handled like a simple pattern group: the RestrictionInfo list in Item1
          // goes through ProcessValidPattern, in reverse enumeration order.
          foreach (var ComplexValidPatternsList in ValidComplexPatternsToStudy.Reverse())
          {
            ProcessValidPattern(ComplexValidPatternsList.Value.Item1, ArtifactToUse, ref MustGenerateSummary);
          }
        
        }
        return ArtifactToUse;
      }
     //------------------------------------------------------------------------------------------------
     void ProcessValidPattern(List<RestrictionInfo> RestrictionInfoList, Artifact ArtifactToUse, ref bool MustGenerateSummary)
     {
        // Walks each RestrictionInfo of the group. For each METAPROPERTY definition of its
        // fulfilled pattern, it builds metas and attaches them to that RestrictionInfo. A null
        // list does nothing.
        if (RestrictionInfoList != null)
        {
          Pattern ThePatternFulfilled = null;
          ReadOnlyCollection<Pattern_METAPROPERTY_Info> PatternMetas = null;
          Stack<SLOTNodeAndInputInfo> ValidSLOTsStackClone = null;
          int? LastComplexMetaIDTreated = null;
          foreach (RestrictionInfo oRestrictionInfo in RestrictionInfoList)
          {
            ThePatternFulfilled = oRestrictionInfo.PatternFulfilled;

            //list of valid slots
            ValidSLOTsStackClone = oRestrictionInfo.ValidSLOTsStackClone;

            // Restrictions with no fulfilled pattern, or with one flagged
            // ISFalseRepetitivePattern, produce no metas.
            if (ThePatternFulfilled != null && !ThePatternFulfilled.ISFalseRepetitivePattern)
            {
              //list of metaproperties
              PatternMetas = ThePatternFulfilled.METAPROPERTIES(false);
              if (PatternMetas != null && PatternMetas.Count > 0 && ArtifactToUse != null)
              {
                // Complex-ID tracking restarts for every restriction, so an ID is never carried
                // over from the previous restriction; it is recomputed from the artifact the first
                // time a complex definition appears.
                LastComplexMetaIDTreated = null;
                NextComplexMetaIDTreated = 0;
                foreach (Pattern_METAPROPERTY_Info Pattern_METAPROPERTY_Info in PatternMetas)
                {
                  // clear complex id before its processing otherwise reusing the previous complex id wrongly causes the overriding
                  // of the first complex meta found having this id. For non complex meta nothing is done. This way all meta generated
                  // by one complex matching uses the same complex id
                  if (Pattern_METAPROPERTY_Info.ComplexMetaId != null)
                  {
                    // Consecutive definitions with the same ComplexMetaId share one artifact-wide
                    // ID. Example: definitions tagged 7, 7, none, 7 give the first two the ID from
                    // GetNextComplexIDInMetaProperties. The untagged one resets the counter to 0,
                    // and the last 7 gets a freshly computed ID because the run was broken.
                    if (LastComplexMetaIDTreated !=  Pattern_METAPROPERTY_Info.ComplexMetaId)
                    {
                      LastComplexMetaIDTreated = Pattern_METAPROPERTY_Info.ComplexMetaId;
                      NextComplexMetaIDTreated = GetNextComplexIDInMetaProperties(ArtifactToUse);
                    }
                  }
                  else
                  {
                    LastComplexMetaIDTreated = null;
                    NextComplexMetaIDTreated = 0;
                  }
                  // The returned list is the MetasProducedInternally field itself, holding every
                  // meta kept for this definition, so the assignment leaves the field pointing at
                  // the same list.
                  MetasProducedInternally = GenerateMETAPROPERTY(Pattern_METAPROPERTY_Info, oRestrictionInfo, ThePatternFulfilled,
                                                                   ArtifactToUse, ValidSLOTsStackClone);
                  // For summary patterns, the metas are also recorded as generated metas.
                  // MustGenerateSummary is only ever raised to true here and never reset, so it
                  // reports whether any definition in either pass produced summary metas.
                  if (ThePatternFulfilled.Summary && MetasProducedInternally != null && MetasProducedInternally.Count > 0)
                  {
                    oRestrictionInfo.AppendGeneratedMetas(MetasProducedInternally);
                    if (!MustGenerateSummary)
                      MustGenerateSummary = true;
                  }

                  if (MetasProducedInternally != null && MetasProducedInternally.Count > 0)
                  {
                    // The list is cleared right after being handed over because the same list
                    // object is reused for the next definition.
                    oRestrictionInfo.AppendMETAs(MetasProducedInternally);
                    MetasProducedInternally.Clear();
                  }
                }
              }
            }
          }
        }
     }
     //------- Several meta were created for the Attribute side as sevelar slots or list of slot are descendants of this
     //------- repetitive pattern. However there is a wildcard key slot in value side. As several key values are matched may create
     //------- several meta. If only one meta is created only several key value candidates will be inserted in input info
     //------- If several metas are created they contain the same values but are only distinghuished by key value candidates.
     //------- In that case only the first will be modified with input info to avoid duplicities. Others will be deleted
     //------- Other posible value content for Meta like String-Int-Decimal, etc have no sense since all of them have been created
     //------- from List of slots for the attribute side
     List<Meta> GenerateMETAPROPERTY(Pattern_METAPROPERTY_Info Pattern_METAPROPERTY_Info, RestrictionInfo RestrictionInfo, Pattern ThePatternFulfilled,
        Artifact oArt, Stack<SLOTNodeAndInputInfo> ValidSLOTsStackClone)
     {
       // Builds the metas for one METAPROPERTY definition. The attribute side creates one template
       // meta, or one per match when the attribute slot is repetitive. The value side then either
       // fills those templates or replaces them with one copy per value candidate. Whatever
       // survives is left in MetasProducedInternally, which is returned.
       Meta PopulatedMeta = null;
       List<Meta> PopulatedMetas = null;
       // Clearing first means the returned list holds only this definition's metas.
       MetasProducedInternally.Clear();
       // A repetitive attribute slot can match several times on the slot stack, so one meta per
       // match is built; otherwise a single meta comes from a constant string or from the first
       // matching slot within the restriction range.
       if (Pattern_METAPROPERTY_Info.ATTRIBUTE_SLOT_belongs_To_Repetitive_Pattern &&
           Pattern_METAPROPERTY_Info.ATTRIBUTE_As_Pattern_SLOT != null)
       {
         PopulatedMetas = GenerateMetaPropertiesForAttributeSide(Pattern_METAPROPERTY_Info, oArt, ValidSLOTsStackClone, ThePatternFulfilled);
       }
       else
       {
         PopulatedMeta = GenerateMetaPropertyForAttributeSide(Pattern_METAPROPERTY_Info, oArt, ValidSLOTsStackClone, ThePatternFulfilled, RestrictionInfo);

       }
       // Nothing is attempted on the value side when the attribute side produced no meta.
       if (PopulatedMeta != null || (PopulatedMetas != null && PopulatedMetas.Count > 0))
       {
         // When the value slot is repetitive, metas are expanded to one per value candidate. This
         // branch returns early and never runs FillMetaPropertyWithValueSideNew.
         if (Pattern_METAPROPERTY_Info.VALUE_SLOT_belongs_To_Repetitive_Pattern)
         {
           System.Collections.Generic.List<System.Collections.Generic.List<InputInfo>> OtherAllInputInfoCandidates = null;
           System.Collections.Generic.List<InputInfo> AllInputInfoCandidates = null;
           bool IsWildCard = false;
           if (Pattern_METAPROPERTY_Info.VALUE_As_Pattern_SLOT != null ||
               Pattern_METAPROPERTY_Info.VALUE_As_Pattern_SLOT_List != null)
           {
             if (Pattern_METAPROPERTY_Info.VALUE_As_Pattern_SLOT != null)
             {
               // Value candidates are looked up between the attribute and value slot positions,
               // compared with each stack entry's CorrelationIndex; a value position of 0 widens
               // the range to the last stack index.
               AllInputInfoCandidates = GetSeveralInputInfoForASLOTNode(Pattern_METAPROPERTY_Info.VALUE_As_Pattern_SLOT,
                                                                        ValidSLOTsStackClone,
                                                                        Pattern_METAPROPERTY_Info.ATTRIBUTE_SLOT_Position,
                                                                        Pattern_METAPROPERTY_Info.VALUE_SLOT_Position);

               IsWildCard = Pattern_METAPROPERTY_Info.VALUE_As_Pattern_SLOT.IsWildCard;
             }
             else
             {
               // Each slot of the list yields a group of the inputs it matched. Groups with no
               // match are dropped, so every group reaching the loop below is non-empty.
               OtherAllInputInfoCandidates = GetSeveralInputInfoForASLOTNodeList(Pattern_METAPROPERTY_Info.VALUE_As_Pattern_SLOT_List,
                                                                                 ValidSLOTsStackClone,
                                                                                 Pattern_METAPROPERTY_Info.ATTRIBUTE_SLOT_Position,
                                                                                 Pattern_METAPROPERTY_Info.VALUE_SLOT_Position);
               IsWildCard = false;
               if (OtherAllInputInfoCandidates != null && OtherAllInputInfoCandidates.Count > 0)
               {
                 List<InputInfo> FormingText = new List<InputInfo>();
                 AllInputInfoCandidates = new List<InputInfo>();
                 // The groups are combined into every ordered joining of one text per group, using
                 // two lists that swap roles each round: FormingText keeps the previous round's
                 // results and AllInputInfoCandidates receives the new ones. Example with groups
                 // [a, b], [c, d], [e]: round one gives the original a and b, round two gives "a
                 // c", "b c", "a d", "b d", and round three appends " e" to each of those four.
                 int iLastLevelCounter = 0;
                 int iNumberOfLevels = 0;
                 foreach (List<InputInfo> oANDInputInfoCandidates in OtherAllInputInfoCandidates)
                 {
                   iNumberOfLevels++;
                   // With the limit at 5, the loop stops when the fifth group is reached, so
                   // groups from the fifth on are ignored.
                   if (iNumberOfLevels >= cMaxAllowedCartesianProductGroups)
                     break;

                   if (oANDInputInfoCandidates != null && oANDInputInfoCandidates.Count > 0)
                   {
                     // iLastLevelCounter is the size of the previous round; 0 marks the first
                     // non-empty group, whose inputs are taken as they are instead of being
                     // joined.
                     iLastLevelCounter = FormingText.Count;
                     FormingText.Clear();
                     // Swap: the just-cleared list becomes the new output, and the previous output
                     // becomes the prefix list read in this round.
                     List<InputInfo> Temp = FormingText;
                     FormingText = AllInputInfoCandidates;
                     AllInputInfoCandidates = Temp;
                     foreach (InputInfo oInputInfoANDCandidate in oANDInputInfoCandidates)
                     {
                       if (iLastLevelCounter == 0)
                       {
                         FormingText.Add(oInputInfoANDCandidate);
                         AllInputInfoCandidates.Add(oInputInfoANDCandidate);
                       }
                       else
                       {
                         foreach (InputInfo oInputInfoBeforeANDCandidate in FormingText)
                         {
                           // Joined candidates are new InputInfo objects built only from the
                           // concatenated InputText values and LocalEngine.NounType.
                           AllInputInfoCandidates.Add(new InputInfo(oInputInfoBeforeANDCandidate.InputText + " " +
                                                                    oInputInfoANDCandidate.InputText, LocalEngine.NounType));
                         }
                       }
                     }
                   }
                 }
                 FormingText.Clear();
                 FormingText = null;
                 OtherAllInputInfoCandidates.Clear();
                 OtherAllInputInfoCandidates = null;
               }

             }
             // AllInputInfoCandidates is null only when the slot list matched nothing, and the
             // attribute-only metas are then returned unchanged. An empty list from the
             // single-slot lookup still enters here.
             if (AllInputInfoCandidates != null)
             {
               // One copy of the template is made per candidate, with the candidate as its value.
               // The template is then removed from both the list and the artifact, so an empty
               // candidate list leaves nothing for this definition.
               if (PopulatedMeta != null)
               {
                 //populate using only right node which is not wildcard/ is wildcard
                 GenerateNewMetasWithValuesAsInputInfo(Pattern_METAPROPERTY_Info, IsWildCard, oArt, ValidSLOTsStackClone,
                                                         PopulatedMeta, null, AllInputInfoCandidates, ThePatternFulfilled);

                 //delete meta since another/others have been populated. Should generate only a meta
                 if (PopulatedMeta != null && MetasProducedInternally != null)
                 {
                   MetasProducedInternally.Remove(PopulatedMeta);
                   PopulatedMeta.Remove();
                 }
               }
               else
               {
                 // Each template is crossed with each candidate: two templates and three
                 // candidates give six new metas, collected in NewPopulatedMetas and already
                 // present in MetasProducedInternally.
                 List<Meta> NewPopulatedMetas = new List<Meta>();
                 foreach (Meta oMeta in PopulatedMetas)
                 {
                   GenerateNewMetasWithValuesAsInputInfo(Pattern_METAPROPERTY_Info, IsWildCard, oArt, ValidSLOTsStackClone, oMeta,
                                                         NewPopulatedMetas, AllInputInfoCandidates, ThePatternFulfilled);
                 }
                 // Each template meta is removed from the artifact and from MetasProducedInternally
                 // after its copies exist.
                 foreach (Meta oMeta in PopulatedMetas)
                 {
                   MetasProducedInternally.Remove(oMeta);
                   oMeta.Remove();
                 }
                 PopulatedMetas.Clear();
                 PopulatedMetas = NewPopulatedMetas;
               }
             }
             return MetasProducedInternally;
           }
         }
         // Non-repetitive value side: the single meta keeps its attribute and gets its value from
         // a slot, a slot list or a constant; if that fails, it is removed.
         if (PopulatedMeta != null)
         {
            // When the value side yields nothing the meta is removed from the artifact and from
            // MetasProducedInternally.
            if (!FillMetaPropertyWithValueSideNew(ref PopulatedMeta, Pattern_METAPROPERTY_Info, ValidSLOTsStackClone, RestrictionInfo))
            {
              MetasProducedInternally.Remove(PopulatedMeta);
              PopulatedMeta.Remove();
              PopulatedMeta = null;
            }
         }
         else
         {
           List<Meta> oErasedMetas = null;
           // Metas whose value cannot be filled are collected during the loop and taken out of the
           // list and the artifact afterwards.
           foreach (Meta oMeta in PopulatedMetas)
           {
             PopulatedMeta = oMeta;
             if (!FillMetaPropertyWithValueSideNew(ref PopulatedMeta, Pattern_METAPROPERTY_Info, ValidSLOTsStackClone, RestrictionInfo))
             {
               if (oErasedMetas == null)
                 oErasedMetas = new List<Meta>();
               oErasedMetas.Add(PopulatedMeta);
             }
           }
           if (oErasedMetas != null)
           {
             foreach (Meta oMeta in oErasedMetas)
             {
               MetasProducedInternally.Remove(oMeta);
               oMeta.Remove();
             }
             oErasedMetas.Clear();
             oErasedMetas = null;
           }
         }
       }
       return MetasProducedInternally;
     }
     // Function used for value sides defined as a list of slots
     private List<List<InputInfo>> GetSeveralInputInfoForASLOTNodeList(List<Pattern_SLOT_AndPosition> TheSLOTListToSearch,
      Stack<SLOTNodeAndInputInfo> ValidSLOTsStack, int StartIndex, int EndIndex)
     {
      // Returns one list per slot in TheSLOTListToSearch, in that order, each holding the
      // FulfilledInputInfo of the matching stack entries. Slots with no match are left out, so the
      // result can be empty but is never null.
      List<List<InputInfo>> ResultInputInfos = new List<List<InputInfo>>();
      List<InputInfo> inputInfos = null;
      if (TheSLOTListToSearch != null)
      {
        // An end of 0, or an end before the start, means the search runs to the last stack
        // position.
        if (EndIndex == 0 || StartIndex > EndIndex)
        {
          EndIndex = ValidSLOTsStack.Count - 1;
        }
        foreach (var oSLOT in TheSLOTListToSearch)
        {
          inputInfos = new List<InputInfo>();
          ResultInputInfos.Add(inputInfos);
          // Unlike the other lookups, this range is applied to the entry's position in stack
          // enumeration, counted from 0 at the top of the stack, not to its CorrelationIndex.
          int Counter = 0;
          foreach (SLOTNodeAndInputInfo oSLOTNodeAndInputInfo in ValidSLOTsStack)
          {
            if (Counter >= StartIndex && Counter <= EndIndex &&
              oSLOTNodeAndInputInfo.SLOTNode.Pattern_SLOT == oSLOT.SLOT)
              inputInfos.Add(oSLOTNodeAndInputInfo.FulfilledInputInfo);
           Counter++;
         }
         // Removes this slot's empty group, so callers never see empty inner lists.
         if (inputInfos == null || inputInfos.Count == 0)
           ResultInputInfos.Remove(inputInfos);
        }

      }
      return ResultInputInfos;
     }

    //------------------------------------------------------------------------------------------------
     bool FillMetaPropertyWithValueSideNew(ref Meta Meta, Pattern_METAPROPERTY_Info Pattern_METAPROPERTY_Info,
        Stack<SLOTNodeAndInputInfo> ValidSLOTsStackClone, RestrictionInfo RestrictionInfo)
     {
       // Sets the value of Meta from the first available source, in this order: one value slot, a
       // value slot list, or a constant string. It returns whether that source was satisfied, and
       // a false result makes GenerateMETAPROPERTY delete the meta.
       bool bResult = false;

       List<InputInfo> allInputInfos = null;
       InputInfo InputInfo = null;

       if (Pattern_METAPROPERTY_Info.VALUE_As_Pattern_SLOT != null)
       {
         // Only the first stack entry, in enumeration order from the top, that matches the slot
         // within the restriction's start and end indices is used.
         InputInfo = GetInputInfoForASLOTNode(Pattern_METAPROPERTY_Info.VALUE_As_Pattern_SLOT, ValidSLOTsStackClone,
                                             RestrictionInfo.StartIndex,
                                             RestrictionInfo.EndIndex, false, ref allInputInfos);

         if (InputInfo != null)
         {
           // True is returned as soon as a matching input exists, even if it has no term and blank
           // text and so leaves the value unset.
           bResult = true;
           // For a normal slot, InputTerm is preferred over InputText; a wildcard slot uses
           // AccumulatedTextForWildCard instead, and only when it is not empty.
           if (!Pattern_METAPROPERTY_Info.VALUE_As_Pattern_SLOT.IsWildCard)
           {
             if (InputInfo.InputTerm != null)
               Meta.ValueAsTerm = InputInfo.InputTerm;
             else if (!String.IsNullOrWhiteSpace(InputInfo.InputText))
               Meta.ValueAsString = InputInfo.InputText;
           }
           else if (!String.IsNullOrEmpty(InputInfo.AccumulatedTextForWildCard))
           {
             Meta.ValueAsString = InputInfo.AccumulatedTextForWildCard;

           }

         }
       }
       else if (Pattern_METAPROPERTY_Info.VALUE_As_Pattern_SLOT_List != null &&
                Pattern_METAPROPERTY_Info.VALUE_As_Pattern_SLOT_List.Count > 0)
       {
         // Slot lists are composed into text only for MultipleOrFixedString values; any other
         // value type makes the meta fail.
         if (Pattern_METAPROPERTY_Info.ValueType == METAPROPERTIESIndexValueType.MultipleOrFixedString)
         {
           // Slots sharing a Position are alternatives. A slot is tried only if its position is
           // past the last filled one, or equals it while nothing has been found there yet.
           // Example with A and B at position 1 and C at 2: if A matches, B is skipped and C is
           // tried; if A is missing, RightNodesFound turns false, so B is tried.
           byte PositionCounter = 0;
           bool RightNodesFound = false;
           System.Text.StringBuilder composedText = new System.Text.StringBuilder();
           foreach (var Pattern_SLOT_AndPosition in Pattern_METAPROPERTY_Info.VALUE_As_Pattern_SLOT_List)
           {
             if (Pattern_SLOT_AndPosition.Position > PositionCounter ||
                 (Pattern_SLOT_AndPosition.Position == PositionCounter && !RightNodesFound))
             {
               InputInfo = GetInputInfoForASLOTNode(Pattern_SLOT_AndPosition.SLOT, ValidSLOTsStackClone,
                                                     RestrictionInfo.StartIndex,
                                                     RestrictionInfo.EndIndex, false, ref allInputInfos);

               if (InputInfo != null)
               {
                 if (!Pattern_SLOT_AndPosition.SLOT.IsWildCard)
                 {
                   if (InputInfo.InputTerm != null)
                   {
                     if (composedText != null)
                             composedText.Append(InputInfo.InputTerm).Append(" ");

                           PositionCounter = Pattern_SLOT_AndPosition.Position;
                           RightNodesFound = true;

                   }
                   else if (!String.IsNullOrWhiteSpace(InputInfo.InputText))
                   {
                     if (composedText != null)
                       composedText.Append(InputInfo.InputText).Append(" ");

                     PositionCounter = Pattern_SLOT_AndPosition.Position;
                     RightNodesFound = true;

                   }

                 }
                 else
                 {
                   // Wildcard pieces add their accumulated text even when it is empty, which
                   // leaves just a separating space.
                   if (composedText != null)
                     composedText.Append(InputInfo.AccumulatedTextForWildCard).Append(" ");

                   PositionCounter = Pattern_SLOT_AndPosition.Position;
                   RightNodesFound = true;
                 }
               }
               else
                 RightNodesFound = false;
             }
           }
           // Each piece was followed by one space, so the trailing one is cut: pieces "red" and
           // "car" give "red car ", then "red car". The cut length comes from
           // MetapropertiesListOfSlotSeparator while the appends use a literal space, so the two
           // must stay the same length. A text of a single space counts as success but sets no
           // value.
           if (composedText != null && composedText.Length > 0)
           {
             bResult = true;
             if (composedText.Length > MetapropertiesListOfSlotSeparator.Length)
             {
               Meta.ValueAsString = composedText.Remove(composedText.Length - MetapropertiesListOfSlotSeparator.Length,
                                                         MetapropertiesListOfSlotSeparator.Length).ToString();
             }
           }
         }
         else
         {
           bResult = false;
         }
       }
       else if (Pattern_METAPROPERTY_Info.VALUE_As_String != null)
       {
         decimal decimalValue;
         double doubleValue;
         int intValue;
         DateTime dateTimeValue;
         bool boolValue;

         // Constant values are parsed according to the declared ValueType with TryParse, which
         // uses the current culture for numbers and dates. "42" as Integer sets ValueAsInteger to
         // 42, while "4x2" fails and the meta is dropped.
         switch (Pattern_METAPROPERTY_Info.ValueType)
         {
           case METAPROPERTIESIndexValueType.String:
             bResult = true;
             Meta.ValueAsString = Pattern_METAPROPERTY_Info.VALUE_As_String;
             break;
           case METAPROPERTIESIndexValueType.Integer:


             if (int.TryParse(Pattern_METAPROPERTY_Info.VALUE_As_String, out intValue))
             {
               bResult = true;
               Meta.ValueAsInteger = intValue;
             }

             break;
           case METAPROPERTIESIndexValueType.Date:
             if (DateTime.TryParse(Pattern_METAPROPERTY_Info.VALUE_As_String, out dateTimeValue))
             {
               bResult = true;
               Meta.ValueAsDate = dateTimeValue;
             }

             break;
           case METAPROPERTIESIndexValueType.Boolean:
             if (bool.TryParse(Pattern_METAPROPERTY_Info.VALUE_As_String, out boolValue))
             {
               bResult = true;
               Meta.ValueAsBoolean = boolValue;
             }

             break;
           case METAPROPERTIESIndexValueType.Decimal:
             if (decimal.TryParse(Pattern_METAPROPERTY_Info.VALUE_As_String, out decimalValue))
             {
               bResult = true;
               Meta.ValueAsDecimal = decimalValue;
             }

             break;
           case METAPROPERTIESIndexValueType.Double:
             if (double.TryParse(Pattern_METAPROPERTY_Info.VALUE_As_String, out doubleValue))
             {
               bResult = true;
               Meta.ValueAsDouble = doubleValue;
             }

             break;
           // Any other type, MultipleOrFixedString included, cannot take a constant and fails.
           default:
             bResult = false;

             break;
         }
       }
       return bResult;
     }
     /// <summary>
     /// Makes one copy of the template Meta for each input in InputInfoList. Each copy gets that
     /// input as its value, never its tag, plus the operation type and the current complex ID. The
     /// copy is recorded in MetasProducedInternally and, if a list is given, in MetasList. The
     /// template itself is left in place; callers remove it.
     /// </summary>
     void GenerateNewMetasWithValuesAsInputInfo(Pattern_METAPROPERTY_Info MetaINFO, bool IsWildCard,
        Artifact oArt, Stack<SLOTNodeAndInputInfo> ValidSLOTsStackClone, Meta Meta, List<Meta> MetasList,
        List<InputInfo> InputInfoList, Pattern MyPattern)
     {
       Meta oNewMeta;
       foreach (InputInfo oInputInfo in InputInfoList)
       {
          oNewMeta = new Meta(oArt, true, 0);
          oNewMeta.CopyInfoFrom(Meta);
          oNewMeta.AdditionalInfo = MetaINFO.AdditionalInfo;

         FillMetaWithInputInfo(oNewMeta, IsWildCard, oInputInfo, false, MyPattern);
         FillMetaWithFormalizationInfo(oNewMeta, MetaINFO);
         if (InsertFormalizationsInInputInfo)
           MetasProducedInternally.Add(oNewMeta);
         if (MetasList != null && oNewMeta != null)
           MetasList.Add(oNewMeta);
       }

     }
     //------------------------------------------------------------------------------------------------
     Meta GenerateMetaPropertyForAttributeSide(Pattern_METAPROPERTY_Info Pattern_METAPROPERTY_Info,
                                                   Artifact oArt,
                                                   Stack<SLOTNodeAndInputInfo> ValidSLOTsStackClone, Pattern Pattern,
                                                   RestrictionInfo RestrictionInfo)
     {
       // Builds the single attribute-side meta. A constant ATTRIBUTE_As_String becomes its tag
       // directly; otherwise the first input matching the attribute slot within the restriction
       // range becomes the tag. Returns null when neither source applies or the slot is not
       // matched, which makes GenerateMETAPROPERTY skip this definition.
       Meta Meta = null;
       InputInfo InputInfo = null;
       List<InputInfo> allInputInfos = null;
       if (Pattern_METAPROPERTY_Info.ATTRIBUTE_As_String != null)
       {
         Meta = new Meta(oArt, true, 0);
         Meta.Pattern = Pattern;
         Meta.AdditionalInfo = Pattern_METAPROPERTY_Info.AdditionalInfo;
         Meta.TagAsString = Pattern_METAPROPERTY_Info.ATTRIBUTE_As_String;
         if (InsertFormalizationsInInputInfo)
           MetasProducedInternally.Add(Meta);
       }
       else if (Pattern_METAPROPERTY_Info.ATTRIBUTE_As_Pattern_SLOT != null)
       {
         InputInfo = GetInputInfoForASLOTNode(Pattern_METAPROPERTY_Info.ATTRIBUTE_As_Pattern_SLOT, ValidSLOTsStackClone,
                                             RestrictionInfo.StartIndex,
                                             RestrictionInfo.EndIndex, false, ref allInputInfos);
         if (InputInfo != null)
         {
           Meta = new Meta(oArt, true, 0);
           if (InsertFormalizationsInInputInfo)
             MetasProducedInternally.Add(Meta);
           Meta.AdditionalInfo = Pattern_METAPROPERTY_Info.AdditionalInfo;
           FillMetaWithInputInfo(Meta, Pattern_METAPROPERTY_Info.ATTRIBUTE_As_Pattern_SLOT.IsWildCard, InputInfo, true,Pattern);
         }
       }
       if (Meta != null)
       {
        // The meta records the matched text and the restriction's start and end so it can be
        // traced back to the pattern instance; metas from the repetitive attribute path do not get
        // these fields here.
        Meta.MatchedTextFromPatternInstance = RestrictionInfo.GetMatchingText();
        Meta.PatternInstanceStartIndex = RestrictionInfo.StartIndex;
        Meta.PatternInstanceEndIndex = RestrictionInfo.EndIndex;
        // Only when the Pattern argument was null does the restriction's fulfilled pattern fill
        // in.
        if (Meta.Pattern == null && RestrictionInfo.PatternFulfilled != null)
          Meta.Pattern = RestrictionInfo.PatternFulfilled;
       }
       // Called even when Meta is null; FillMetaWithFormalizationInfo does nothing then.
       FillMetaWithFormalizationInfo(Meta, Pattern_METAPROPERTY_Info);
       return Meta;
     }
     //------- Several meta are created for the Attribute side as sevelar slots or list of slot are descendants of this
     //------- repetitive pattern.
     List<Meta> GenerateMetaPropertiesForAttributeSide(Pattern_METAPROPERTY_Info Pattern_METAPROPERTY_Info,
                                                         Artifact oArt, Stack<SLOTNodeAndInputInfo> ValidSLOTsStackClone,
                                                         Pattern MyPattern)
     {
       // Builds one meta per input matching the repetitive attribute slot, searched by
       // CorrelationIndex from 0 up to ATTRIBUTE_SLOT_Position, or to the last stack index when
       // that position is 0, in bottom-to-top stack order. The returned list is never null but may
       // be empty, and GenerateMETAPROPERTY then treats the attribute side as empty.
       Meta Meta = null;
       List<Meta> MetasList = null;
       List<InputInfo> allSeverallInputInfos = null;
       allSeverallInputInfos = GetSeveralInputInfoForASLOTNode(Pattern_METAPROPERTY_Info.ATTRIBUTE_As_Pattern_SLOT,
                                                            ValidSLOTsStackClone, 0,Pattern_METAPROPERTY_Info.ATTRIBUTE_SLOT_Position);
       if (allSeverallInputInfos != null)
       {
         MetasList = new List<Meta>();
         for (int i = 0; i < allSeverallInputInfos.Count; i++)
         {
           Meta = new Meta(oArt, true, 0);
           if (InsertFormalizationsInInputInfo)
             MetasProducedInternally.Add(Meta);
           Meta.AdditionalInfo = Pattern_METAPROPERTY_Info.AdditionalInfo;
           FillMetaWithInputInfo(Meta, Pattern_METAPROPERTY_Info.ATTRIBUTE_As_Pattern_SLOT.IsWildCard,
                                 allSeverallInputInfos[i], true, MyPattern);
           FillMetaWithFormalizationInfo(Meta, Pattern_METAPROPERTY_Info);
           MetasList.Add(Meta);
         }

       }
       return MetasList;
     }


     /// <summary>
     /// Follows the same source order as FillMetaPropertyWithValueSideNew. It differs in setting
     /// AdditionalInfo from the definition, both for a matched non-wildcard slot and at the end
     /// whatever the outcome, and in trimming exactly one trailing character from the composed
     /// text.
     /// </summary>
     bool FillMetaPropertyWithValueSide(ref Meta Meta, Pattern_METAPROPERTY_Info Pattern_METAPROPERTY_Info,
                                           Stack<SLOTNodeAndInputInfo> ValidSLOTsStackClone,
                                           RestrictionInfo RestrictionInfo)
     {
       bool bResult = false;

       List<InputInfo> allInputInfos = null;
       InputInfo InputInfo = null;

       if (Pattern_METAPROPERTY_Info.VALUE_As_Pattern_SLOT != null)
       {
         InputInfo = GetInputInfoForASLOTNode(Pattern_METAPROPERTY_Info.VALUE_As_Pattern_SLOT, ValidSLOTsStackClone,
                                             RestrictionInfo.StartIndex,
                                             RestrictionInfo.EndIndex, false, ref allInputInfos);

         if (InputInfo != null)
         {
           bResult = true;
           if (!Pattern_METAPROPERTY_Info.VALUE_As_Pattern_SLOT.IsWildCard)
           {
             Meta.AdditionalInfo = Pattern_METAPROPERTY_Info.AdditionalInfo;
             if (InputInfo.InputTerm != null)
               Meta.ValueAsTerm = InputInfo.InputTerm;
             else if (!String.IsNullOrWhiteSpace(InputInfo.InputText))
               Meta.ValueAsString = InputInfo.InputText;
           }
           else if (!String.IsNullOrEmpty(InputInfo.AccumulatedTextForWildCard))
           {
             Meta.ValueAsString = InputInfo.AccumulatedTextForWildCard;
           }
         }
       }
       else if (Pattern_METAPROPERTY_Info.VALUE_As_Pattern_SLOT_List != null &&
                Pattern_METAPROPERTY_Info.VALUE_As_Pattern_SLOT_List.Count > 0)
       {
         if (Pattern_METAPROPERTY_Info.ValueType == METAPROPERTIESIndexValueType.MultipleOrFixedString)
         {
           byte PositionCounter = 0;
           bool RightNodesFound = false;
           System.Text.StringBuilder composedText = new System.Text.StringBuilder();
           foreach (var Pattern_SLOT_AndPosition in Pattern_METAPROPERTY_Info.VALUE_As_Pattern_SLOT_List)
           {
             if (Pattern_SLOT_AndPosition.Position > PositionCounter ||
                 (Pattern_SLOT_AndPosition.Position == PositionCounter && !RightNodesFound))
             {
               InputInfo = GetInputInfoForASLOTNode(Pattern_SLOT_AndPosition.SLOT, ValidSLOTsStackClone,
                                                     RestrictionInfo.StartIndex,
                                                     RestrictionInfo.EndIndex, false, ref allInputInfos);

               if (InputInfo != null)
               {
                 if (!Pattern_SLOT_AndPosition.SLOT.IsWildCard)
                 {
                   if (InputInfo.InputTerm != null)
                   {
                     if (composedText != null)
                       composedText.Append(InputInfo.InputTerm).Append(" ");

                     PositionCounter = Pattern_SLOT_AndPosition.Position;
                     RightNodesFound = true;

                   }
                   else if (!String.IsNullOrWhiteSpace(InputInfo.InputText))
                   {
                     if (composedText != null)
                       composedText.Append(InputInfo.InputText).Append(" ");

                     PositionCounter = Pattern_SLOT_AndPosition.Position;
                     RightNodesFound = true;

                   }

                 }
                 else
                 {
                   if (composedText != null)
                     composedText.Append(InputInfo.AccumulatedTextForWildCard).Append(" ");

                   PositionCounter = Pattern_SLOT_AndPosition.Position;
                   RightNodesFound = true;
                 }
               }
               else
                 RightNodesFound = false;
             }
           }
           if (composedText != null && composedText.Length > 0)
           {
             bResult = true;
             // Drops the final space appended after the last piece; a text made only of that space
             // ends up empty.
             Meta.ValueAsString = composedText.Remove(composedText.Length - 1, 1).ToString();
           }
         }
         else
         {
           bResult = false;
         }
       }
       else if (Pattern_METAPROPERTY_Info.VALUE_As_String != null)
       {
         decimal decimalValue;
         double doubleValue;
         int intValue;
         DateTime dateTimeValue;
         bool boolValue;

         switch (Pattern_METAPROPERTY_Info.ValueType)
         {
           case METAPROPERTIESIndexValueType.String:
             bResult = true;
             Meta.ValueAsString = Pattern_METAPROPERTY_Info.VALUE_As_String;
             break;
           case METAPROPERTIESIndexValueType.Integer:


             if (int.TryParse(Pattern_METAPROPERTY_Info.VALUE_As_String, out intValue))
             {
               bResult = true;
               Meta.ValueAsInteger = intValue;
             }

             break;
           case METAPROPERTIESIndexValueType.Date:
             if (DateTime.TryParse(Pattern_METAPROPERTY_Info.VALUE_As_String, out dateTimeValue))
             {
               bResult = true;
               Meta.ValueAsDate = dateTimeValue;
             }

             break;
           case METAPROPERTIESIndexValueType.Boolean:
             if (bool.TryParse(Pattern_METAPROPERTY_Info.VALUE_As_String, out boolValue))
             {
               bResult = true;
               Meta.ValueAsBoolean = boolValue;
             }

             break;
           case METAPROPERTIESIndexValueType.Decimal:
             if (decimal.TryParse(Pattern_METAPROPERTY_Info.VALUE_As_String, out decimalValue))
             {
               bResult = true;
               Meta.ValueAsDecimal = decimalValue;
             }

             break;
           case METAPROPERTIESIndexValueType.Double:
             if (double.TryParse(Pattern_METAPROPERTY_Info.VALUE_As_String, out doubleValue))
             {
               bResult = true;
               Meta.ValueAsDouble = doubleValue;
             }

             break;
           default:
             bResult = false;

             break;
         }
       }
       Meta.AdditionalInfo = Pattern_METAPROPERTY_Info.AdditionalInfo;
       return bResult;
     }

     /// <summary>
     /// Writes one input to the tag (IsTag true) or to the value of Meta. Normal slots prefer
     /// InputTerm, then the SelectedCandidate's text, then the raw InputText. Wildcard slots use
     /// AccumulatedTextForWildCard and leave the side unset when it is empty. The pattern is
     /// assigned whenever Meta is not null.
     /// </summary>
     void FillMetaWithInputInfo(Meta Meta, bool IsWildCard, InputInfo InputInfo, bool IsTag, Pattern MyPattern)
     {
       if (Meta != null)
       {
         if (!IsWildCard)
         {
           if (InputInfo.InputTerm != null)
           {
             if (IsTag)
               Meta.TagAsTerm = InputInfo.InputTerm;
             else
               Meta.ValueAsTerm = InputInfo.InputTerm;
           }
           else if (InputInfo.SelectedCandidate != null)
           {
             if (IsTag)
              Meta.TagAsString = InputInfo.SelectedCandidate.InputText;
             else
              Meta.ValueAsString = InputInfo.SelectedCandidate.InputText;
           }
           else
           {
             if (IsTag)
               Meta.TagAsString = InputInfo.InputText;
             else
               Meta.ValueAsString = InputInfo.InputText;
           }
         }
         else if (!String.IsNullOrEmpty(InputInfo.AccumulatedTextForWildCard))
         {
           if (IsTag)
             Meta.TagAsString = InputInfo.AccumulatedTextForWildCard;
           else
            Meta.ValueAsString = InputInfo.AccumulatedTextForWildCard;

         }
         Meta.Pattern = MyPattern;
       }

     }
     /// <summary>
     /// Copies AdditionalInfo and OperationType from the definition. When the shared
     /// NextComplexMetaIDTreated is non-zero, it is stamped as ComplexMetaID, so metas of a
     /// non-complex definition keep the ID they already carry. A null Meta is ignored.
     /// </summary>
     void FillMetaWithFormalizationInfo(Meta Meta, Pattern_METAPROPERTY_Info Meta_INFO)
     {
       if (Meta != null)
       {
        Meta.AdditionalInfo = Meta_INFO.AdditionalInfo;

        if (Meta_INFO != null)
        {
          Meta.OperationType = Meta_INFO.OperationType;
          if (NextComplexMetaIDTreated != 0)
            Meta.ComplexMetaID = NextComplexMetaIDTreated;
        }
       }
     }
     //-------------------------------------------------------------------------------------------------
     InputInfo GetInputInfoForASLOTNode(Pattern_SLOT TheSLOTToSearch, Stack<SLOTNodeAndInputInfo> ValidSLOTsStack,
                                        int StartIndex, int EndIndex, bool GetAllElements, ref List<InputInfo> AllInputInfo)
     {
       // Looks for stack entries, top first, whose CorrelationIndex lies within StartIndex to
       // EndIndex inclusive and whose slot is TheSLOTToSearch. With GetAllElements false, the
       // first such entry's input is returned at once; with true, every match is appended to
       // AllInputInfo and null is returned. Every call in this class passes false, so a null
       // result means no match, or a null slot or stack.
       InputInfo InputInfo = null;
       if (TheSLOTToSearch != null && ValidSLOTsStack != null)
       {
         foreach (SLOTNodeAndInputInfo oSLOTNodeAndInputInfo in ValidSLOTsStack)
         {
           if (oSLOTNodeAndInputInfo.CorrelationIndex >= StartIndex &&
               oSLOTNodeAndInputInfo.CorrelationIndex <= EndIndex &&
               oSLOTNodeAndInputInfo.SLOTNode.Pattern_SLOT == TheSLOTToSearch)
           {
             if (!GetAllElements)
               return oSLOTNodeAndInputInfo.FulfilledInputInfo;
             else
             {
               if (AllInputInfo == null)
                 AllInputInfo = new List<InputInfo>();
               AllInputInfo.Add(oSLOTNodeAndInputInfo.FulfilledInputInfo);
             }
           }
         }
       }
       return InputInfo;
     }
     /// <summary>
     /// Returns all inputs for TheSLOTToSearch whose CorrelationIndex lies in the inclusive range.
     /// It walks the stack from its bottom, at enumeration index Count - 1, to its top, so results
     /// come in push order. The list is never null; a null slot gives an empty list.
     /// </summary>
     List<InputInfo> GetSeveralInputInfoForASLOTNode(Pattern_SLOT TheSLOTToSearch, Stack<SLOTNodeAndInputInfo> ValidSLOTsStack, int StartIndex, int EndIndex)
     {
       List<InputInfo> ResultInputInfos = new List<InputInfo>();
       SLOTNodeAndInputInfo SLOTNodeAndInputInfo = null;
       if (TheSLOTToSearch != null)
       {
         // An end of 0, or a start past the end, opens the range up to Count - 1; example: with 6
         // entries, start 2 and end 0 give the range 2 to 5.
         if (EndIndex == 0 || StartIndex > EndIndex)
         {
           EndIndex = ValidSLOTsStack.Count - 1;
         }
         for (int j = ValidSLOTsStack.Count - 1; j >= 0; j--)
         {
           if (ValidSLOTsStack.ElementAt<SLOTNodeAndInputInfo>(j).CorrelationIndex >= StartIndex &&
               ValidSLOTsStack.ElementAt<SLOTNodeAndInputInfo>(j).CorrelationIndex <= EndIndex)
           {
             SLOTNodeAndInputInfo = ValidSLOTsStack.ElementAt<SLOTNodeAndInputInfo>(j);
             if (SLOTNodeAndInputInfo.SLOTNode.Pattern_SLOT == TheSLOTToSearch)
               ResultInputInfos.Add(SLOTNodeAndInputInfo.FulfilledInputInfo);
           }
         }
       }

       return ResultInputInfos;
     }
   }
}
