/*
 * Checks a slot of a new pattern's example against the slot's restriction, and flags restrictions
 * or tokens that are unclassified. It also rebuilds, from an existing pattern, the per-slot
 * setups, example tokens and analyses that these checks work on. The three validators return false
 * and fill the ref message only when a check fails; otherwise they leave the message unchanged.
 * The loading method fills parallel lists with one entry per slot in position order, so index i in
 * each list refers to the same slot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cake.Engine;
using Cake.Engine.Enums;
using Cake.Indexer;
using Cake.Indexer.PatternsTree;

namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// The new-pattern wizard's checks of a slot's restrictions against the tokens of the example, and the slot setups
    /// (with their example tokens) of an existing pattern. Messages name the slot by its 1-based number.
    /// </summary>
    public partial class SemanticAnalysisRepository
    {
        /// <summary>
        /// Set once by the constructor and read only by IsUnclassifiedTag, so the static validation
        /// method works without it.
        /// </summary>
        private readonly DataStore dataStore;

        public SemanticAnalysisRepository(DataStore dataStore)
        {
            this.dataStore = dataStore;
        }

        /// <summary>
        /// Whether the slot's tokens meet the restriction: an optional or wildcard slot always does, a sub-pattern is not
        /// checked token by token; a term, word type or semantic restriction needs a token of that term, of that word type
        /// (or a narrower one) or in that cluster; a text restriction needs the tokens' text.
        /// </summary>
        public static bool ValidateSlotRestrictionVsToken(int slotNumber, SlotRestrictionSetup slotRestrictionSetup, SlotAdvancedSetup slotAdvancedSetup,
            List<SyntaxInputInfo> tokens, ref string validationMessage)
        {
            // This runs before the null-restriction test, so an optional or wildcard slot passes
            // even when it has no restriction.
            if (slotAdvancedSetup != null && (slotAdvancedSetup.IsOptional || slotAdvancedSetup.IsWildCard))
            {
                return true;
            }

            if (slotRestrictionSetup == null)
            {
                validationMessage = string.Format("Slot {0} has no restriction.", slotNumber);
                return false;
            }

            // Null tokens give an empty list, and tokens without InputInfo are dropped. With no
            // inputs left, Any is false, so term, word-type and cluster restrictions fail, while a
            // text restriction is compared against an empty string.
            List<InputInfo> inputs = tokens == null ? new List<InputInfo>() : tokens.Where(token => token != null && token.InputInfo != null).Select(token => token.InputInfo).ToList();
            bool result;
            switch (slotRestrictionSetup.GetSlotRestrictionType())
            {
                case SlotRestrictionType.Pattern:
                case SlotRestrictionType.NoRestriction:
                    // A sub-pattern slot is not matched token by token here, and a slot with no
                    // restriction accepts any tokens.
                    result = true;
                    break;
                case SlotRestrictionType.Term:
                    // Passes when at least one token's term equals the restriction's term under
                    // ==.
                    result = inputs.Any(input => input.InputTerm == slotRestrictionSetup.Term);
                    break;
                case SlotRestrictionType.Tag:
                    // A token passes when its word type is the restriction's word type or has it
                    // among its ancestors.
                    result = inputs.Any(input => IsOfTag(input, slotRestrictionSetup.TermTag));
                    break;
                case SlotRestrictionType.SemanticCluster:
                    result = inputs.Any(input => IsInCluster(input, slotRestrictionSetup.Semantic));
                    break;
                case SlotRestrictionType.SemanticAndTermTag:
                    // Both conditions must hold for the same token; one token meeting each
                    // condition is not enough.
                    result = inputs.Any(input => IsInCluster(input, slotRestrictionSetup.Semantic) && IsOfTag(input, slotRestrictionSetup.TermTag));
                    break;
                default:
                    // Any other restriction type is treated as text: the tokens' texts are joined
                    // by single spaces. For example, tokens "New" and "York" give "New York",
                    // which matches the restriction text "new york" because case is ignored. An
                    // empty restriction text accepts anything.
                    string text = string.Join(" ", inputs.Select(input => input.OriginalInputText));
                    result = string.IsNullOrEmpty(slotRestrictionSetup.Text) || string.Equals(text, slotRestrictionSetup.Text, StringComparison.OrdinalIgnoreCase);
                    break;
            }

            if (!result)
            {
                // The message shows the tokens' text joined the same way as in the text check, and
                // the restriction as GetFormattedString renders it.
                validationMessage = string.Format("The example's text of slot {0} ({1}) does not meet its restriction ({2}).", slotNumber,
                    string.Join(" ", inputs.Select(input => input.OriginalInputText)), slotRestrictionSetup.GetFormattedString());
            }

            return result;
        }

        /// <summary>
        /// False when the restriction's term or word type is unclassified.
        /// </summary>
        public bool ValidateNotUnclassfiedRestriction(int slotNumber, SlotRestrictionSetup slotRestrictionSetup, ref string validationMessage)
        {
            // A null restriction, or one with neither a term nor a word type, passes. Otherwise
            // each part that is set must not be unclassified.
            bool result = slotRestrictionSetup == null ||
                          ((slotRestrictionSetup.Term == null || !slotRestrictionSetup.Term.IsUnclassifiedTerm()) &&
                           (slotRestrictionSetup.TermTag == null || !this.IsUnclassifiedTag(slotRestrictionSetup.TermTag)));
            if (!result)
            {
                // The message asks whether to continue rather than reporting a hard error.
                validationMessage = string.Format("The restriction of slot {0} ({1}) is unclassified. Continue?", slotNumber, slotRestrictionSetup.GetFormattedString());
            }

            return result;
        }

        /// <summary>
        /// False when a token of the slot is an unclassified term or of an unclassified word type.
        /// </summary>
        public bool ValidateNotUnclassifedTokens(int slotNumber, List<SyntaxInputInfo> tokens, ref string validationMessage)
        {
            // Only the first offending token is found, so the message names just that one. A token
            // is offending when its term is unclassified, or when its word type is the
            // unclassified type or lies below it.
            SyntaxInputInfo unclassified = tokens == null
                                               ? null
                                               : tokens.FirstOrDefault(token => token != null && token.InputInfo != null &&
                                                                                ((token.InputInfo.InputTerm != null && token.InputInfo.InputTerm.IsUnclassifiedTerm()) ||
                                                                                 (token.InputInfo.GetTermTag() != null && this.IsUnclassifiedTag(token.InputInfo.GetTermTag()))));
            if (unclassified != null)
            {
                validationMessage = string.Format("The example's text of slot {0} has the unclassified token {1}. Continue?", slotNumber, unclassified.GetText());
                return false;
            }

            return true;
        }

        /// <summary>
        /// The slots of a pattern as the wizard sets them up: per slot its restriction and advanced setup, an example token
        /// (the restriction's term, word type, cluster, sub-pattern example or text) and that token's analysis; the
        /// pattern's metaproperties by attribute, and the text and word-type restrictions by their text.
        /// </summary>
        public void GetSemanticAnalysisSlotSetupsAndTokensFromPattern(Pattern pattern, out List<List<SyntaxAnalysis>> syntaxAnalysisss, out List<SlotSetup> slotSetups,
            out List<List<SyntaxInputInfo>> tokenss, out Dictionary<string, Pattern_METAPROPERTY_Info> metapropertiesByNameSetup,
            out Dictionary<string, SlotRestrictionSetup> patternWordOrTagByTextSpanSemanticAnalysis)
        {
            // All outputs are created before the null check, so a null pattern yields empty
            // collections rather than nulls.
            syntaxAnalysisss = new List<List<SyntaxAnalysis>>();
            slotSetups = new List<SlotSetup>();
            tokenss = new List<List<SyntaxInputInfo>>();
            metapropertiesByNameSetup = new Dictionary<string, Pattern_METAPROPERTY_Info>();
            patternWordOrTagByTextSpanSemanticAnalysis = new Dictionary<string, SlotRestrictionSetup>();
            if (pattern == null)
            {
                return;
            }

            // Ordering by Position keeps the setup, token and analysis lists parallel and in slot
            // order.
            foreach (Pattern_SLOT slot in pattern.Pattern_SLOTs.OrderBy(s => s.Position))
            {
                SlotRestrictionSetup slotRestrictionSetup = SlotRestrictionSetup.FromPatternSlot(slot);
                // Each slot gets exactly one restriction built from the slot, plus an advanced
                // setup copied from the slot's flags.
                slotSetups.Add(new SlotSetup { SlotRestrictions = new List<SlotRestrictionSetup> { slotRestrictionSetup }, AdvancedSetup = GetSlotAdvancedSetup(slot) });

                InputInfo input = GetExampleInput(slotRestrictionSetup);
                // Each slot gets one token and one analysis, both built on the same example input;
                // the analysis carries no restriction info.
                tokenss.Add(new List<SyntaxInputInfo> { new SyntaxInputInfo(input) });
                syntaxAnalysisss.Add(new List<SyntaxAnalysis> { new SyntaxAnalysis(new List<InputInfo> { input }, new List<RestrictionInfo>()) });

                SlotRestrictionType slotRestrictionType = slotRestrictionSetup.GetSlotRestrictionType();
                // Only text and word-type restrictions are indexed, keyed by their example text:
                // the text itself, or the word type's formatted description. A later slot with the
                // same text overwrites an earlier one.
                if ((slotRestrictionType == SlotRestrictionType.Text || slotRestrictionType == SlotRestrictionType.Tag) && !string.IsNullOrEmpty(input.OriginalInputText))
                {
                    patternWordOrTagByTextSpanSemanticAnalysis[input.OriginalInputText] = slotRestrictionSetup;
                }
            }

            foreach (Pattern_METAPROPERTY_Info metaproperty in pattern.METAPROPERTIES(false))
            {
                // Metaproperties without an attribute name are skipped, and when attributes repeat
                // the last one is kept.
                if (metaproperty != null && !string.IsNullOrEmpty(metaproperty.ATTRIBUTE_As_String))
                {
                    metapropertiesByNameSetup[metaproperty.ATTRIBUTE_As_String] = metaproperty;
                }
            }
        }

        private bool IsUnclassifiedTag(Term_Tag termTag)
        {
            // With no data store, no engine or no unclassified word type, nothing is reported as
            // unclassified.
            Term_Tag unclassified = this.dataStore != null && this.dataStore.Engine != null ? this.dataStore.Engine.Unclassified_NounType : null;
            // A word type counts as unclassified when it is the unclassified type itself or a
            // descendant of it. termTag must not be null, and both callers check for that first.
            return unclassified != null && (termTag == unclassified || termTag.IsTerm_TagWithinMyAncestors(unclassified));
        }

        private static bool IsOfTag(InputInfo input, Term_Tag termTag)
        {
            Term_Tag inputTag = input.GetTermTag();
            // Matches the restriction's word type or any narrower type below it. A missing word
            // type on either side is no match.
            return termTag != null && inputTag != null && (inputTag == termTag || inputTag.IsTerm_TagWithinMyAncestors(termTag));
        }

        private static bool IsInCluster(InputInfo input, SemanticItem cluster)
        {
            // Needs the input's term and its cluster collection; membership is then tested with
            // Contains.
            return cluster != null && input.InputTerm != null && input.InputTerm.Clusters != null && input.InputTerm.Clusters.Contains(cluster);
        }

        private static InputInfo GetExampleInput(SlotRestrictionSetup slotRestrictionSetup)
        {
            // The term-based constructor is used whenever a term is set, even for non-term
            // restrictions. The word type is copied as given, even when it is null.
            InputInfo input = slotRestrictionSetup.Term != null ? new InputInfo(slotRestrictionSetup.Term) : new InputInfo();
            input.InputTerm_Tag = slotRestrictionSetup.TermTag;
            string text;
            switch (slotRestrictionSetup.GetSlotRestrictionType())
            {
                case SlotRestrictionType.Pattern:
                    // Each case reads only the member that defines its restriction type.
                    text = slotRestrictionSetup.Pattern.Example;
                    break;
                case SlotRestrictionType.Term:
                    text = slotRestrictionSetup.Term.NormalizedName;
                    break;
                case SlotRestrictionType.SemanticCluster:
                case SlotRestrictionType.SemanticAndTermTag:
                    text = slotRestrictionSetup.Semantic.NameFormat;
                    break;
                case SlotRestrictionType.Tag:
                    text = slotRestrictionSetup.TermTag.DescriptionFormat;
                    break;
                default:
                    // Text restrictions, empty restrictions and any other type use the
                    // restriction's own text.
                    text = slotRestrictionSetup.Text;
                    break;
            }

            // Both the working text and the original text are set, because the validators and the
            // text index read OriginalInputText.
            input.InputText = text;
            input.OriginalInputText = text;
            return input;
        }

        private static SlotAdvancedSetup GetSlotAdvancedSetup(Pattern_SLOT slot)
        {
            // IsRepetitive is true only for SubPatternRepetitiveType.YES, and
            // CanFormalizeAsOccurrence is the inverse of the slot's disable flag.
            SlotAdvancedSetup slotAdvancedSetup = new SlotAdvancedSetup
                                                      {
                                                          IsOptional = slot.IsOptional,
                                                          IsWildCard = slot.IsWildCard,
                                                          IsRepetitive = slot.Repetitive == SubPatternRepetitiveType.YES,
                                                          MaxRepetitiveElements = slot.Num_Repetitive_SLOTs,
                                                          IsOppositeRestriction = slot.Restriction_Must_NOT_Occur,
                                                          RelationshipTypeRestriction = slot.RSHP_TypeRestriction,
                                                          PropagateChildren = slot.Propagate_Children,
                                                          PropagateSynonyms = slot.Propagate_Synonyms,
                                                          CanFormalizeAsOccurrence = !slot.DisableOccurrenceFormalization,
                                                          ExcludedTerms = slot.ExcludedTerms != null ? slot.ExcludedTerms.Values.ToList() : new List<Term>()
                                                      };
            // Each single restriction of the slot is added to its list only when it is set, and an
            // empty name restriction counts as unset.
            if (slot.PatternRestriction != null)
            {
                slotAdvancedSetup.PatternRestriction.Add(slot.PatternRestriction);
            }

            if (slot.TermRestriction != null)
            {
                slotAdvancedSetup.TermRestriction.Add(slot.TermRestriction);
            }

            if (slot.TermTagRestriction != null)
            {
                slotAdvancedSetup.TermTagRestriction.Add(slot.TermTagRestriction);
            }

            if (slot.SemanticRestriction != null)
            {
                slotAdvancedSetup.SemanticRestriction.Add(slot.SemanticRestriction);
            }

            if (!string.IsNullOrEmpty(slot.NameRestriction))
            {
                slotAdvancedSetup.NameRestriction.Add(slot.NameRestriction);
            }

            return slotAdvancedSetup;
        }
    }
}
