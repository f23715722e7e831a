  /*
   * Decides whether the input word at one phrase position satisfies one pattern slot, and records
   * the reasons in matching logs. SLOTFulfills tests the slot's restrictions in a fixed priority
   * order, and the first branch whose slot condition holds decides the result. Each helper
   * computes a boolean and, when a current log is passed, appends a restriction entry and sets the
   * shared log item. A sub-pattern slot recurses through MatchTextToOnePattern, saving and
   * restoring the ActiveWildCard field around the call. Matches feed the CurrentValidNodes list of
   * matched slot nodes, and a slot marked must-not-occur has its final result inverted.
   */
  using Cake.Engine;
  using Cake.Indexer.Properties;
  using Cake.Utilities;
  using System.Collections.Generic;
  using System.Linq;
  using System.Text;

  namespace Cake.Indexer.PatternsTree {
    public partial class PatternsTree {
      /// <summary>
      /// Only one branch of the if/else chain runs, so a slot with several restrictions is judged
      /// by the highest one in this order: excluded terms, normalization rules, wildcard,
      /// sub-pattern, tag plus semantic, relationship type, tag, semantic, term, then name. If no
      /// branch applies, result stays false and nothing is logged. logItem holds the entry of
      /// whichever branch ran, for the debug bookkeeping at the end.
      /// </summary>
      private bool SLOTFulfills(List<SLOTNode> LastLevelValidNodes, List<SLOTNode> CurrentValidNodes, bool includeAsFirstNode, SLOTNode SLOTNode, int IndexInPhrase, ref int NewPhraseIndex, ref AuthoringInfo SubPatternInfo, int AbsolutePhraseIndex, ref MatchingLog currentMatchingLog, ref MatchingLog finalMatchingLog) {
        bool result = false;
        // Cleared first so that SubPatternInfo is only left non-null when the sub-pattern branch
        // fills it.
        SubPatternInfo = null;
        // IndexInPhrase is used as a direct index into InputPhrase and must be within its range.
        InputInfo inputInfo = this.InputPhrase[IndexInPhrase];
        MatchingLogItem logItem = null;
        // By default the phrase position does not move; only the sub-pattern branch can advance it
        // past a longer match.
        NewPhraseIndex = IndexInPhrase;
        if (IndexerConfigurationEmulation.UseGenericNumbersInsteadOfNumbers) {
          // A word counts as a number either through its own tag when it has no term, or through
          // its term's kind.
          if ((inputInfo.InputTerm == null && inputInfo.InputTerm_Tag != null && inputInfo.InputTerm_Tag.Number_Type_ByJC)
            || (inputInfo.InputTerm != null && inputInfo.InputTerm.Kind != null && inputInfo.InputTerm.Kind.Number_Type_ByJC)) {
            // From here on, every check in this call sees the generic number term instead of the
            // word's own term, which is what lets TermRestrictionFulfills compare numbers by kind.
            inputInfo.InputTerm = LocalEngine.GenericNumberTerm;
          }
        }
        // Exclusion is tested before every other restriction, even a wildcard, so an excluded term
        // always fails the slot. It only applies when the word has a term.
        if (inputInfo.InputTerm != null && (SLOTNode.Pattern_SLOT.TermIncludedInExcludedTerms(inputInfo.InputTerm) || Term_Included_In_SuperPattern_SLOT_ExcludedTerms(inputInfo.InputTerm, SLOTNode.Pattern_Tree.Pattern))) {
          result = false;
          if (currentMatchingLog != null) {
            string expectedText = GetExpectedRestrictionFromSlotAsString(SLOTNode.Pattern_SLOT);
            string excludedTerms = GetExcludedTermsAsString(SLOTNode.Pattern_SLOT);
            if (!string.IsNullOrWhiteSpace(excludedTerms)) {
              // Example shape of the expected text: the slot's expected restriction followed by
              // the excluded-terms label and the list in parentheses.
              expectedText = string.Format("{0} ({1}: {2})", expectedText, Resources.EXCLUDED_TERMS, excludedTerms);
            }
            // The same entry is both kept in logItem and appended to the current log, as in every
            // branch below.
            logItem = new MatchingLogItem(result, 0, inputInfo.OriginalInputText, expectedText, inputInfo.InputTerm.NormalizedNameFormat);
            currentMatchingLog.AppendRestriction(result, 0, inputInfo.OriginalInputText, expectedText, inputInfo.InputTerm.NormalizedNameFormat);
          }
        } else if (SLOTNode.Pattern_SLOT.Tag_RulesCollection.Count > 0 && !NormalizationFulfills(SLOTNode, inputInfo)) {
          result = false;
          if (currentMatchingLog != null) {
            string expectedText = GetExpectedRestrictionFromSlotAsString(SLOTNode.Pattern_SLOT);
            string validNormalizationRules = GetNormalizationRulesAsString(SLOTNode.Pattern_SLOT);
            if (!string.IsNullOrWhiteSpace(validNormalizationRules)) {
              expectedText = string.Format("{0} ({1}: {2})", expectedText, Resources.VALID_NORMALIZATION_RULES, validNormalizationRules);
            }
            // The word's normalized name, or its original text when it has no term, is the default
            // text shown as the rule used; the rule name is added only when the chosen candidate
            // carries one.
            string usedNormalizationRule = inputInfo.InputTerm != null ? inputInfo.InputTerm.NormalizedNameFormat : inputInfo.OriginalInputText;
            if (inputInfo.SelectedCandidate != null && inputInfo.SelectedCandidate.NormalizeInfo != null && inputInfo.SelectedCandidate.NormalizeInfo.RuleType != null) {
              usedNormalizationRule = string.Format("{0} ({1}: {2})", usedNormalizationRule, Resources.NORMALIZATION_RULE, inputInfo.SelectedCandidate.NormalizeInfo.RuleType.Name);
            }
            logItem = new MatchingLogItem(result, 0, inputInfo.OriginalInputText, expectedText, usedNormalizationRule);
            currentMatchingLog.AppendRestriction(result, 0, inputInfo.OriginalInputText, expectedText, usedNormalizationRule);
          }
        } else if (SLOTNode.Pattern_SLOT.Wildcard) {
          result = true;
          if (currentMatchingLog != null) {
            logItem = new MatchingLogItem(result, 0, inputInfo.OriginalInputText, Resources.Wildcard, inputInfo.OriginalInputText);
            currentMatchingLog.AppendRestriction(result, 0, inputInfo.OriginalInputText, Resources.Wildcard, inputInfo.OriginalInputText);
          }
        } else if (SLOTNode.Pattern_SLOT.PatternRestriction != null) {
          // The sub-pattern starts from this level's valid nodes when there are any, otherwise
          // from the previous level's; with neither, it starts from null.
          List<SLOTNode> lastLevelValidNodesForThisSubPattern = null;
          List<SLOTNode> currentValidNodesForThisSubPattern = new List<SLOTNode>();
          if (CurrentValidNodes != null && CurrentValidNodes.Count > 0) {
            // ToList copies the list, so the sub-pattern match can change its own lists without
            // altering the caller's.
            lastLevelValidNodesForThisSubPattern = CurrentValidNodes.ToList();
          } else if (LastLevelValidNodes != null && LastLevelValidNodes.Count > 0) {
            lastLevelValidNodesForThisSubPattern = LastLevelValidNodes.ToList();
          }

          // On success, NewPhraseIndex is moved to the last position the sub-pattern consumed, and
          // SubPatternInfo is filled by the recursive match.
          result = SubPatternRestrictionFulfills(SLOTNode, ref NewPhraseIndex, ref SubPatternInfo, AbsolutePhraseIndex, ref currentMatchingLog, ref finalMatchingLog, ref lastLevelValidNodesForThisSubPattern, ref currentValidNodesForThisSubPattern);
          // Whatever remains in the sub-pattern's last-level list after matching is merged into
          // this level's valid nodes, which is why the bookkeeping at the end skips sub-pattern
          // slots.
          if (lastLevelValidNodesForThisSubPattern != null && lastLevelValidNodesForThisSubPattern.Count > 0) {
            if (CurrentValidNodes == null) {
              CurrentValidNodes = new List<SLOTNode>();
            }

            CurrentValidNodes.AddRange(lastLevelValidNodesForThisSubPattern);
          }
        } else if (SLOTNode.Pattern_SLOT.TermTagRestriction != null && SLOTNode.Pattern_SLOT.SemanticRestriction != null) {
          if (inputInfo.InputTerm != null) {
            // With external disambiguation, the selected cluster alone is compared when one
            // exists, otherwise all of the term's clusters. If the term has neither, result stays
            // false and nothing is logged.
            if (IndexerConfigurationEmulation.Disambiguation_LaunchExternalDisambiguation) {
              if (inputInfo.InputTerm.SelectedCluster != null) {
                result = Term_TagAndClusterRestrictionFulfills(inputInfo.InputTerm.Kind, SLOTNode.Pattern_SLOT.TermTagRestriction, inputInfo.InputTerm.SelectedCluster, SLOTNode.Pattern_SLOT.SemanticRestriction, SLOTNode.Pattern_SLOT.AcceptUnclassifiedType, ref currentMatchingLog, ref logItem, inputInfo.OriginalInputText);
              } else if (inputInfo.InputTerm.Clusters != null) {
                result = Term_TagAndClusterRestrictionFulfills(inputInfo.InputTerm.Kind, SLOTNode.Pattern_SLOT.TermTagRestriction, inputInfo.InputTerm.Clusters, SLOTNode.Pattern_SLOT.SemanticRestriction, SLOTNode.Pattern_SLOT.AcceptUnclassifiedType, ref currentMatchingLog, ref logItem, inputInfo.OriginalInputText);
              }
            } else if (inputInfo.InputTerm.Clusters != null) {
              result = Term_TagAndClusterRestrictionFulfills(inputInfo.InputTerm.Kind, SLOTNode.Pattern_SLOT.TermTagRestriction, inputInfo.InputTerm.Clusters, SLOTNode.Pattern_SLOT.SemanticRestriction, SLOTNode.Pattern_SLOT.AcceptUnclassifiedType, ref currentMatchingLog, ref logItem, inputInfo.OriginalInputText);
            }
          } else if (inputInfo.InputTerm_Tag != null && inputInfo.InputSemantics != null) {
            result = Term_TagAndClusterRestrictionFulfills(inputInfo.InputTerm_Tag, SLOTNode.Pattern_SLOT.TermTagRestriction, inputInfo.InputSemantics, SLOTNode.Pattern_SLOT.SemanticRestriction, SLOTNode.Pattern_SLOT.AcceptUnclassifiedType, ref currentMatchingLog, ref logItem, inputInfo.OriginalInputText);
          }
          else {
            result = false;
            if (currentMatchingLog != null) {
              // With nothing to compare, the log expects the tag description and the semantic name
              // joined by a comma.
              logItem = new MatchingLogItem(result, 0, inputInfo.OriginalInputText, SLOTNode.Pattern_SLOT.TermTagRestriction.DescriptionFormat + ", " + SLOTNode.Pattern_SLOT.SemanticRestriction.NameFormat, inputInfo.OriginalInputText);
              currentMatchingLog.AppendRestriction(result, 0, inputInfo.OriginalInputText, SLOTNode.Pattern_SLOT.TermTagRestriction.DescriptionFormat + ", " + SLOTNode.Pattern_SLOT.SemanticRestriction.NameFormat, inputInfo.OriginalInputText);
            }
          }
        } else if (SLOTNode.Pattern_SLOT.VerbMustHaveRSHP_Type && SLOTNode.Pattern_SLOT.RSHP_TypeRestriction != null) {
          if (inputInfo.InputTerm != null && inputInfo.InputTerm.RSHP_Type != null && inputInfo.InputTerm.Kind.HasAVerbTermTagAsARoot && SLOTNode.Pattern_SLOT.RSHP_TypeRestriction != null) {
            result = RSHP_TypeRestrictionFulfills(inputInfo.InputTerm.RSHP_Type, SLOTNode.Pattern_SLOT.RSHP_TypeRestriction, ref currentMatchingLog, ref logItem, inputInfo.OriginalInputText);
          } else {
            result = false;
            if (currentMatchingLog != null) {
              // Unlike the other failure entries, this one logs an empty string as the input text.
              logItem = new MatchingLogItem(result, 0, string.Empty, SLOTNode.Pattern_SLOT.RSHP_TypeRestriction.NameFormat, inputInfo.OriginalInputText);
              currentMatchingLog.AppendRestriction(result, 0, string.Empty, SLOTNode.Pattern_SLOT.RSHP_TypeRestriction.NameFormat, inputInfo.OriginalInputText);
            }
          }
        } else if (SLOTNode.Pattern_SLOT.TermTagRestriction != null) {
          if (inputInfo.InputTerm != null) {
            result = Term_TagRestrictionFulfills(inputInfo.InputTerm.Kind, SLOTNode.Pattern_SLOT.TermTagRestriction, SLOTNode.Pattern_SLOT.AcceptUnclassifiedType, ref currentMatchingLog, ref logItem, inputInfo.OriginalInputText);
          }
          else {
            result = Term_TagRestrictionFulfills(inputInfo.InputTerm_Tag, SLOTNode.Pattern_SLOT.TermTagRestriction, SLOTNode.Pattern_SLOT.AcceptUnclassifiedType, ref currentMatchingLog, ref logItem, inputInfo.OriginalInputText);
          }
        } else if (SLOTNode.Pattern_SLOT.SemanticRestriction != null) {
          if (inputInfo.InputTerm != null) {
            if (IndexerConfigurationEmulation.Disambiguation_LaunchExternalDisambiguation) {
              if (inputInfo.InputTerm.SelectedCluster != null) {
                result = ClusterRestrictionFulfills(inputInfo.InputTerm.SelectedCluster, SLOTNode.Pattern_SLOT.SemanticRestriction, ref currentMatchingLog, ref logItem, inputInfo.OriginalInputText);
              } else if (inputInfo.InputTerm != null) {
                result = ClusterRestrictionFulfills(GetSemanticsFromTermAndHeadTermIfSynonym(inputInfo.InputTerm, SLOTNode.Pattern_SLOT.Propagate_Synonyms), SLOTNode.Pattern_SLOT.SemanticRestriction, ref currentMatchingLog, ref logItem, inputInfo.OriginalInputText);
              }
            } else if (inputInfo.InputTerm != null) {
              result = ClusterRestrictionFulfills(GetSemanticsFromTermAndHeadTermIfSynonym(inputInfo.InputTerm, SLOTNode.Pattern_SLOT.Propagate_Synonyms), SLOTNode.Pattern_SLOT.SemanticRestriction, ref currentMatchingLog, ref logItem, inputInfo.OriginalInputText);
            }
          } else if (inputInfo.InputSemantics != null) {
            result = ClusterRestrictionFulfills(inputInfo.InputSemantics, SLOTNode.Pattern_SLOT.SemanticRestriction, ref currentMatchingLog, ref logItem, inputInfo.OriginalInputText);
          } else {
            result = false;
            if (currentMatchingLog != null) {
              // The found text in the log is the no-clusters label rather than the word.
              logItem = new MatchingLogItem(result, 0, inputInfo.OriginalInputText, SLOTNode.Pattern_SLOT.SemanticRestriction.NameFormat, Resources.NO_SEMANTIC_CLUSTERS);
              currentMatchingLog.AppendRestriction(result, 0, inputInfo.OriginalInputText, SLOTNode.Pattern_SLOT.SemanticRestriction.NameFormat, Resources.NO_SEMANTIC_CLUSTERS);
            }
          }
        } else if (SLOTNode.Pattern_SLOT.TermRestriction != null) {
          if (inputInfo.InputTerm != null) {
            result = TermRestrictionFulfills(inputInfo.InputTerm, SLOTNode.Pattern_SLOT, ref currentMatchingLog, ref logItem, inputInfo.OriginalInputText);
          } else {
            result = false;
            if (currentMatchingLog != null) {
              logItem = new MatchingLogItem(result, 0, inputInfo.OriginalInputText, SLOTNode.Pattern_SLOT.TermRestriction.NormalizedName, inputInfo.OriginalInputText);
              currentMatchingLog.AppendRestriction(result, 0, inputInfo.OriginalInputText, SLOTNode.Pattern_SLOT.TermRestriction.NormalizedName, inputInfo.OriginalInputText);
            }
          }
        } else if (SLOTNode.Pattern_SLOT.NameRestriction != null) {
          result = NameRestrictionFulfills(inputInfo.InputText, inputInfo.OriginalInputText, SLOTNode.Pattern_SLOT.NameRestriction, ref currentMatchingLog, ref logItem);
        }

        // ActiveWildCard changes only on a match: a matched wildcard slot turns it on, and any
        // other matched slot turns it off. A failed slot leaves it as it was.
        if (result) {
          if (SLOTNode.Pattern_SLOT.Wildcard) {
            this.ActiveWildCard = true;
          } else {
            this.ActiveWildCard = false;
          }
        }

        // Debug entries and the valid-node list below are only maintained when a current log is
        // passed.
        if (currentMatchingLog != null) {
          // While a wildcard is active, a failed slot adds no debug entries and no nodes, so the
          // words swallowed by the wildcard do not clutter the trace.
          if (!ActiveWildCard || (ActiveWildCard & result)) {
            // Only the first node of a pattern stores its entry in the final log.
            if (includeAsFirstNode && logItem != null) {
              finalMatchingLog.AppendDebug(SLOTNode, logItem);
            }

            // Sub-pattern slots are skipped here because their nodes were already merged after the
            // recursive match.
            if (SLOTNode.Pattern_SLOT.PatternRestriction == null) {
              if (LastLevelValidNodes != null && LastLevelValidNodes.Count > 0) {
                // Each node from the previous level records this slot's entry. It is also
                // remembered in SlotNodesModifiedDuringIndexingDebug, created on first use, where
                // the hash set keeps each node once.
                foreach (SLOTNode lastLevelNode in LastLevelValidNodes) {
                  lastLevelNode.AppendDebug(SLOTNode, logItem);
                  if (SlotNodesModifiedDuringIndexingDebug == null) {
                    SlotNodesModifiedDuringIndexingDebug = new HashSet<SLOTNode>();
                  }

                  SlotNodesModifiedDuringIndexingDebug.Add(lastLevelNode);
                }
              }

              // A matched slot joins this level's valid nodes, which become the starting nodes for
              // the next word.
              if (result) {
                if (CurrentValidNodes == null) {
                  CurrentValidNodes = new List<SLOTNode>();
                }

                CurrentValidNodes.Add(SLOTNode);
              }
            }
          }
        }

        // Inversion comes last, after logging and node bookkeeping, so those record the raw match.
        // Example: a must-not-occur verb slot meeting a verb logs a match, adds the node, and
        // returns false.
        if (SLOTNode.Pattern_SLOT.Restriction_Must_NOT_Occur) {
          result = !result;
        }

        return result;
      }

      /// <summary>
      /// Returns the term's clusters, plus those of its first head term when synonyms propagate and
      /// the term is a synonym. Example: term {A}, head {A, B} gives {A, B}. Returns null when the
      /// term is null, or when it has no clusters and no head clusters are added.
      /// </summary>
      private HashSet<SemanticItem> GetSemanticsFromTermAndHeadTermIfSynonym(Term inputTerm, bool propagateSynonyms) {
        HashSet<SemanticItem> UserClusterInput = null;
        if (inputTerm != null) {
          // A copy of the term's own set, so the head term's clusters are not added to the term
          // itself.
          UserClusterInput = inputTerm.Clusters == null ? null : new HashSet<SemanticItem>(inputTerm.Clusters);
          if (propagateSynonyms && inputTerm.IsSynonym) {
            Term headTerm = inputTerm.FirstHeadTerm();
            if (headTerm != null && headTerm.Clusters != null) {
              foreach (SemanticItem cluster in headTerm.Clusters) {
                // The set is created lazily when the term itself had no clusters but the head term
                // does.
                if (UserClusterInput == null) {
                  UserClusterInput = new HashSet<SemanticItem>();
                }

                UserClusterInput.Add(cluster);
              }
            }
          }
        }

        return UserClusterInput;
      }

      /// <summary>
      /// True when the slot lists no rule codes. Otherwise a selected candidate is required, and
      /// its rule's internal code must be listed; a candidate with no rule falls back to the
      /// engine's native rule code. Example: slot codes {3} and a candidate rule with code 3 gives
      /// true.
      /// </summary>
      private bool NormalizationFulfills(SLOTNode SLOTNode, InputInfo UserInput) {
        bool result = true;
        if (SLOTNode.Pattern_SLOT.Tag_RulesCollection.Count > 0) {
          if (UserInput.SelectedCandidate != null) {
            if (UserInput.SelectedCandidate.NormalizeInfo != null && UserInput.SelectedCandidate.NormalizeInfo.RuleType != null) {
              result = SLOTNode.Pattern_SLOT.Tag_RulesCollection.Contains(UserInput.SelectedCandidate.NormalizeInfo.RuleType.InternalCode);
            }
            else if (LocalEngine.NativeNormalizationRule == null) {
              // A candidate without a rule fails when the engine has no native rule to fall back
              // on.
              result = false;
            }
            else {
              result = SLOTNode.Pattern_SLOT.Tag_RulesCollection.Contains(LocalEngine.NativeNormalizationRule.InternalCode);
            }
          } else {
            // A word with no selected candidate can never satisfy a slot that lists rule codes.
            result = false;
          }
        }

        return result;
      }

      /// <summary>
      /// Clears ActiveWildCard so an outer wildcard does not carry into the sub-pattern, and
      /// restores it afterwards whatever the result. On success the start position becomes
      /// LastValidPositionInPhrase, read after the recursive call; on failure it is left unchanged.
      /// </summary>
      private bool SubPatternRestrictionFulfills(SLOTNode SLOTNode, ref int PositionInPhraseToStart, ref AuthoringInfo SubPatternInfo, int AbsolutePhraseIndex, ref MatchingLog currentMatchingLog, ref MatchingLog finalMatchingLog, ref List<SLOTNode> LastLevelValidNodes, ref List<SLOTNode> CurrentValidNodes) {
        bool result = false;
        bool InitialWildCardStatus = ActiveWildCard;
        ActiveWildCard = false;
        SubPatternInfo = null;

        if (MatchTextToOnePattern(ref LastLevelValidNodes, ref CurrentValidNodes, true, PositionInPhraseToStart, AbsolutePhraseIndex, SLOTNode.Pattern_SLOT.PatternRestriction, SLOTNode, ref SubPatternInfo, ref currentMatchingLog, ref finalMatchingLog)) {
          result = true;
          PositionInPhraseToStart = LastValidPositionInPhrase;
        }

        ActiveWildCard = InitialWildCardStatus;

        return result;
      }

      /// <summary>
      /// Builds one log entry for a combined restriction. The expected text is the tag and semantic
      /// joined by a space. The found text is the word's tag description followed by its cluster
      /// names joined with ", ".
      /// </summary>
      private void GetCurrentMatchingLogForSemanticAndTermTag(bool result, ref MatchingLog currentMatchingLog, ref MatchingLogItem logItem, string originalInputText, Term_Tag Term_TagRestriction, SemanticItem ClusterRestriction, Term_Tag UserTerm_TagInput, HashSet<SemanticItem> UserClusterInput) {
        if (currentMatchingLog != null) {
          string expectedText = GetExpectedTextFromTermTagAndSemanticRestrictions(Term_TagRestriction, ClusterRestriction);
          string userText = string.Empty;
          if (UserTerm_TagInput != null) {
            userText = UserTerm_TagInput.DescriptionFormat;
          }

          // The space separator is only added when a tag description came first.
          if (UserClusterInput != null && UserClusterInput.Count > 0) {
            if (!string.IsNullOrWhiteSpace(userText)) {
              userText += " ";
            }

            userText += UserClusterInput.Select(t => t.NameFormat).ToList().ConcatElementsWithSeparator(", ", 5);
          }

          logItem = new MatchingLogItem(result, 0, originalInputText, expectedText, userText);
          currentMatchingLog.AppendRestriction(result, 0, originalInputText, expectedText, userText);
        }
      }

      /// <summary>
      /// The tag is tested first, and the cluster is only tested if the tag passes (the &amp;&amp;
      /// short-circuits). The sub-checks get null local logs, so they add nothing, and only the
      /// single combined entry reaches the current log.
      /// </summary>
      private bool Term_TagAndClusterRestrictionFulfills(Term_Tag UserTerm_TagInput, Term_Tag Term_TagRestriction, HashSet<SemanticItem> UserClusterInput, SemanticItem ClusterRestriction, bool Accept_Unclassified, ref MatchingLog currentMatchingLog, ref MatchingLogItem logItem, string originalInputText) {
        MatchingLog term_TagLog = null;
        MatchingLog clusterLog = null;
        MatchingLogItem subLogItem = null;

        bool result = false;

        result = Term_TagRestrictionFulfills(UserTerm_TagInput, Term_TagRestriction, Accept_Unclassified, ref term_TagLog, ref subLogItem, string.Empty) &&
                        ClusterRestrictionFulfills(UserClusterInput, ClusterRestriction, ref clusterLog, ref subLogItem, string.Empty);

        GetCurrentMatchingLogForSemanticAndTermTag(result, ref currentMatchingLog, ref logItem, originalInputText, Term_TagRestriction, ClusterRestriction, UserTerm_TagInput, UserClusterInput);

        return result;
      }

      /// <summary>
      /// Same as the set overload but for one selected cluster, which is wrapped in a one-element
      /// set so the log text is built the same way.
      /// </summary>
      private bool Term_TagAndClusterRestrictionFulfills(Term_Tag UserTerm_TagInput, Term_Tag Term_TagRestriction, SemanticItem UserClusterInput, SemanticItem ClusterRestriction, bool Accept_Unclassified, ref MatchingLog currentMatchingLog, ref MatchingLogItem logItem, string originalInputText) {
        bool result = false;

        MatchingLog term_TagLog = null;
        MatchingLog clusterLog = null;
        MatchingLogItem subLogItem = null;

        result = Term_TagRestrictionFulfills(UserTerm_TagInput, Term_TagRestriction, Accept_Unclassified, ref term_TagLog, ref subLogItem, string.Empty) &&
                        ClusterRestrictionFulfills(UserClusterInput, ClusterRestriction, ref clusterLog, ref subLogItem, string.Empty);

        GetCurrentMatchingLogForSemanticAndTermTag(result, ref currentMatchingLog, ref logItem, originalInputText, Term_TagRestriction, ClusterRestriction, UserTerm_TagInput, new HashSet<SemanticItem>() { UserClusterInput });

        return result;
      }

      /// <summary>
      /// The tag restriction is passed first and the word's tag second. Accept_Unclassified is
      /// handed to AreSuperAndSubTerm_Tags, which decides the result. The log shows an empty found
      /// text when the word has no tag.
      /// </summary>
      private bool Term_TagRestrictionFulfills(Term_Tag UserInput, Term_Tag Term_TagRestriction, bool Accept_Unclassified, ref MatchingLog currentMatchingLog, ref MatchingLogItem logItem, string originalInputText) {
        bool result = false;
        if (AreSuperAndSubTerm_Tags(Term_TagRestriction, UserInput, Accept_Unclassified)) {
          result = true;
        } else {
          result = false;
        }

        if (currentMatchingLog != null) {
          string userText = string.Empty;
          if (UserInput != null) {
            userText = UserInput.DescriptionFormat;
          }

          // Term_TagRestriction is dereferenced for the log, so it must not be null when a current
          // log is passed.
          logItem = new MatchingLogItem(result, 0, originalInputText, Term_TagRestriction.DescriptionFormat, userText);
          currentMatchingLog.AppendRestriction(result, 0, originalInputText, Term_TagRestriction.DescriptionFormat, userText);
        }

        return result;
      }

      private bool ClusterRestrictionFulfills(HashSet<SemanticItem> UserInputList, SemanticItem ClusterRestriction, ref MatchingLog currentMatchingLog, ref MatchingLogItem logItem, string originalInputText) {
        bool result = false;
        if (UserInputList != null) {
          foreach (SemanticItem userInput in UserInputList) {
            // The loop stops at the first qualifying cluster, because one is enough.
            if (!userInput.AutoGenerated && this.AreSuperAndSubSemantics(ClusterRestriction, userInput)) {
              result = true;
              break;
            }
          }
        }

        if (currentMatchingLog != null) {
          string userText = string.Empty;
          if (UserInputList != null && UserInputList.Count > 0) {
            userText = UserInputList.Select(t => t.NameFormat).ToList().ConcatElementsWithSeparator(", ", 5);
          } else {
            userText = Resources.NO_SEMANTIC_CLUSTERS;
          }

          logItem = new MatchingLogItem(result, 0, originalInputText, ClusterRestriction.NameFormat, userText);
          currentMatchingLog.AppendRestriction(result, 0, originalInputText, ClusterRestriction.NameFormat, userText);
        }

        return result;
      }

      /// <summary>
      /// Single-cluster variant; unlike the set overload, its log uses Name instead of NameFormat
      /// for both sides.
      /// </summary>
      private bool ClusterRestrictionFulfills(SemanticItem UserInput, SemanticItem ClusterRestriction, ref MatchingLog currentMatchingLog, ref MatchingLogItem logItem, string originalInputText) {
        bool result = false;
        if (UserInput != null && this.AreSuperAndSubSemantics(ClusterRestriction, UserInput)) {
          result = true;
        }

        if (currentMatchingLog != null) {
          string userText = string.Empty;
          if (UserInput != null) {
            userText = UserInput.Name;
          }

          logItem = new MatchingLogItem(result, 0, originalInputText, ClusterRestriction.Name, userText);
          currentMatchingLog.AppendRestriction(result, 0, originalInputText, ClusterRestriction.Name, userText);
        }

        return result;
      }

      /// <summary>
      /// True when the word's relationship type equals the restriction or falls under it; a null
      /// type fails and is logged with an empty found text.
      /// </summary>
      private bool RSHP_TypeRestrictionFulfills(SemanticItem UserRSHP_Type, SemanticItem RSHP_TypeRestriction, ref MatchingLog currentMatchingLog, ref MatchingLogItem logItem, string originalInputText) {
        bool result = false;
        if (UserRSHP_Type != null && this.AreSuperAndSubSemantics(RSHP_TypeRestriction, UserRSHP_Type)) {
          result = true;
        }

        if (currentMatchingLog != null) {
          string userText = string.Empty;
          if (UserRSHP_Type != null) {
            userText = UserRSHP_Type.NameFormat;
          }

          logItem = new MatchingLogItem(result, 0, originalInputText, RSHP_TypeRestriction.NameFormat, userText);
          currentMatchingLog.AppendRestriction(result, 0, originalInputText, RSHP_TypeRestriction.NameFormat, userText);
        }

        return result;
      }

      /// <summary>
      /// The checks run in order and stop at the first success: the identical term unless the slot
      /// requires a part; an equivalent term when synonyms propagate; a descendant at any level
      /// when children propagate; a part reached through the slot's relationship type; and finally
      /// the generic number rule. UserInput must not be null, since the log reads its normalized
      /// name.
      /// </summary>
      private bool TermRestrictionFulfills(Term UserInput, Pattern_SLOT Pattern_SLOT, ref MatchingLog currentMatchingLog, ref MatchingLogItem logItem, string originalInputText) {
        bool result = false;
        if (Pattern_SLOT.TermRestriction == UserInput && !Pattern_SLOT.TermMustBePart) {
          result = true;
        }
        else if (Pattern_SLOT.Propagate_Synonyms && LocalEngine.SCM_AreTermsEquivalent(Pattern_SLOT.TermRestriction, UserInput)) {
          result = true;
        } else if (Pattern_SLOT.Propagate_Children && LocalEngine.SCM_AreTermsParentAndChildAtAnyLevel(Pattern_SLOT.TermRestriction, UserInput)) {
          result = true;
        } else if (Pattern_SLOT.TermMustBePart && Pattern_SLOT.RSHP_TypeRestriction != null && LocalEngine.SCM_AscendantIncludesTermAsDescendantForAParticularRSHP_Type(Pattern_SLOT.TermRestriction, UserInput, Pattern_SLOT.RSHP_TypeRestriction, Pattern_SLOT.TermIsIncludedInRestriction, maxTreeLevelsToCompare: System.Int32.MaxValue, propagateSynonyms: false)) {
          result = true;
        } else if (IndexerConfigurationEmulation.UseGenericNumbersInsteadOfNumbers) {
          if (UserInput.InternalCode == LocalEngine.GenericNumberTerm.InternalCode) {
            if (Pattern_SLOT.TermRestriction.InternalCode == LocalEngine.GenericNumberTerm.InternalCode || Pattern_SLOT.TermRestriction.Kind.InternalCode == UserInput.Kind.InternalCode) {
              result = true;
            }
          }
        }

        if (currentMatchingLog != null) {
          string expectedText = GetExpectedTextFromPatternSlot(Pattern_SLOT);
          logItem = new MatchingLogItem(result, 0, originalInputText, expectedText, UserInput.NormalizedName);
          currentMatchingLog.AppendRestriction(result, 0, originalInputText, expectedText, UserInput.NormalizedName);
        }

        return result;
      }

      /// <summary>
      /// The processed text is compared first, then the original text, both ignoring case. The log
      /// records the original text as input and the processed text as found.
      /// </summary>
      private bool NameRestrictionFulfills(string UserInput, string OriginalUserInput, string NameRestriction, ref MatchingLog currentMatchingLog, ref MatchingLogItem logItem) {
        bool result = false;
        if (string.Compare(UserInput, NameRestriction, true) == 0) {
          result = true;
        } else if (string.Compare(OriginalUserInput, NameRestriction, true) == 0) {
          result = true;
        }

        if (currentMatchingLog != null) {
          logItem = new MatchingLogItem(result, 0, OriginalUserInput, NameRestriction, UserInput);
          currentMatchingLog.AppendRestriction(result, 0, OriginalUserInput, NameRestriction, UserInput);
        }

        return result;
      }

      /// <summary>
      /// Joins the tag description and the semantic name with a space, and either may be missing.
      /// Example: tag "Noun" and semantic "Animal" give "Noun Animal"; a tag alone gives just
      /// "Noun".
      /// </summary>
      private string GetExpectedTextFromTermTagAndSemanticRestrictions(Term_Tag Term_TagRestriction, SemanticItem ClusterRestriction) {
        string expectedText = string.Empty;
        if (Term_TagRestriction != null) {
          expectedText = Term_TagRestriction.DescriptionFormat;
        }

        if (ClusterRestriction != null) {
          if (!string.IsNullOrWhiteSpace(expectedText)) {
            expectedText += " ";
          }

          expectedText += ClusterRestriction.NameFormat;
        }

        return expectedText;
      }

      /// <summary>
      /// Follows the same priority as SLOTFulfills from the wildcard branch on, without the
      /// exclusion and normalization steps, so the expected text describes the branch that would
      /// decide a slot. A null slot gives an empty string.
      /// </summary>
      private string GetExpectedTextFromPatternSlot(Pattern_SLOT patternSlot) {
        string expectedText = string.Empty;
        if (patternSlot != null) {
          if (patternSlot.Wildcard) {
            expectedText = Resources.Wildcard;
          } else if (patternSlot.PatternRestriction != null) {
            expectedText = patternSlot.PatternRestriction.DescriptionFormat;
          } else if (patternSlot.TermTagRestriction != null && patternSlot.SemanticRestriction != null) {
            expectedText = GetExpectedTextFromTermTagAndSemanticRestrictions(patternSlot.TermTagRestriction, patternSlot.SemanticRestriction);
          } else if (patternSlot.VerbMustHaveRSHP_Type && patternSlot.RSHP_TypeRestriction != null) {
            expectedText = patternSlot.RSHP_TypeRestriction.NameFormat;
          } else if (patternSlot.TermTagRestriction != null) {
            expectedText = patternSlot.TermTagRestriction.DescriptionFormat;
          } else if (patternSlot.SemanticRestriction != null) {
            expectedText = patternSlot.SemanticRestriction.NameFormat;
          } else if (patternSlot.TermRestriction != null) {
            // For a term slot, the text lists the term's normalized name followed by its child and
            // synonym propagation flags in parentheses.
            StringBuilder sb = new StringBuilder();
            sb.Append(patternSlot.TermRestriction.NormalizedName);
            sb.Append(" (");
            sb.Append(string.Format("{0}: {1}; {2}: {3};", 
                                        Resources.PROPAGATE_CHILDREN, 
                                        OtherExtensions.BooleanToString(patternSlot.Propagate_Children),
                                        Resources.PROPAGATE_SYNONYMS,
                                        OtherExtensions.BooleanToString(patternSlot.Propagate_Synonyms)));
            // Part details are only added when the slot requires a part and names a relationship
            // type. The head-term flag shows the inverse of TermIsIncludedInRestriction.
            if (patternSlot.TermMustBePart && patternSlot.RSHP_TypeRestriction != null) {
              sb.Append(string.Format(" {0}: {1}; {2}: {3}",
                                        Resources.PROPAGATE_XBS,
                                        patternSlot.RSHP_TypeRestriction.NameFormat,
                                        Resources.EXCLUDE_HEAD_TERM,
                                        OtherExtensions.BooleanToString(!patternSlot.TermIsIncludedInRestriction)));
            }
            sb.Append(")");
            expectedText = sb.ToString();
          } else if (!string.IsNullOrWhiteSpace(patternSlot.NameRestriction)) {
            expectedText = patternSlot.NameRestriction;
          }
        }

        return expectedText;
      }
    }
  }
