using System;
using System.Collections.Generic;
using System.Linq;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Engine.Enums;
using Cake.Indexer;
using KnowledgeManager.PL.Patterns.Wizard.GraphicToken;

namespace Cake.DomainReuser.Domain.InferenceRules.NewInferenceRuleWizard
{
    /// <summary>
    /// The new-rule wizard's state and the rule it builds: the sample sentence, its tokens and the slot each token
    /// becomes (syntax step), the relationships drawn between the slots (relationship step) and the metaproperties
    /// (metaproperty step); finishing writes them into a new inference rule (pattern) of the engine, or back into the
    /// rule being edited.
    /// </summary>
    public class NewStandardBoilerPlateWizardController : NewBaseBoilerPlateWizardController
    {
        public delegate void PatternCompletedEventHandler(NewStandardBoilerPlateWizardController controller, Pattern newPattern, Type controlType);
        public delegate void PatternCancelledEventHandler(NewStandardBoilerPlateWizardController controller, Type controlType, bool isDuplicate);

        public event PatternCompletedEventHandler PatternCompleted;
        public event PatternCancelledEventHandler PatternCancelled;

        public NewStandardBoilerPlateWizardController(DataStore dataStore)
            : base(dataStore)
        {
            Tokens = new List<SyntaxInputInfo>();
            SlotSetups = new List<SlotSetup>();
            Relationships = new List<Rshp_PatternSlotSetup>();
            Metaproperties = new List<SlotRestrictionSetup_MetapropertyInfo>();
        }

        /// <summary>
        /// The rule the wizard edits, or the one it made once finished; null while a new rule is being set up.
        /// </summary>
        public Pattern EditingInferenceRule { get; protected set; }

        public string Sentence { get; set; }

        /// <summary>
        /// The rule's description; the syntax step proposes it from the slots.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// The tokens of the sample sentence, one per slot.
        /// </summary>
        public List<SyntaxInputInfo> Tokens { get; private set; }

        public List<SlotSetup> SlotSetups { get; private set; }

        public List<Rshp_PatternSlotSetup> Relationships { get; private set; }

        public List<SlotRestrictionSetup_MetapropertyInfo> Metaproperties { get; private set; }

        /// <summary>
        /// The slots' restrictions, in the order of the slots (the first restriction of each slot): what the
        /// metaproperty steps offer as slot values.
        /// </summary>
        public List<SlotRestrictionSetup> SlotRestrictionSetups
        {
            get { return SlotSetups.Where(slot => slot.SlotRestrictions.Count > 0).Select(slot => slot.SlotRestrictions[0]).ToList(); }
        }

        /// <summary>
        /// The syntax analysis of the sample sentence: the indexer's tokens (stop words left out, compound terms
        /// joined) and a slot for each, restricted by the token's term tag, or by its text when the token is no term.
        /// False (nothing changed) for a blank sentence, one without tokens, or without the data store's indexer.
        /// </summary>
        public bool AnalyseSentence(string sentence)
        {
            if (string.IsNullOrWhiteSpace(sentence) || dataStore.Indexer == null)
            {
                return false;
            }
            List<List<InputInfo>> sentences = dataStore.Indexer.TokenizeText(sentence);
            if (sentences.Count == 0)
            {
                return false;
            }
            List<InputInfo> tokens = dataStore.Indexer.ProcessSentence(sentences[0]);
            if (tokens.Count == 0)
            {
                return false;
            }

            Sentence = sentence;
            Tokens.Clear();
            SlotSetups.Clear();
            Relationships.Clear();
            Metaproperties.Clear();
            foreach (InputInfo token in tokens)
            {
                Tokens.Add(new SyntaxInputInfo(token));
                SlotRestrictionSetup restriction = new SlotRestrictionSetup();
                Term_Tag termTag = token.GetTermTag();
                if (token.InputTerm != null && termTag != null)
                {
                    restriction.TermTag = termTag;
                }
                else
                {
                    restriction.Text = token.InputText;
                }
                SlotSetup slot = new SlotSetup();
                slot.SlotRestrictions.Add(restriction);
                SlotSetups.Add(slot);
            }
            Description = GetDescriptionFromSlots();
            return true;
        }

        /// <summary>
        /// The description the slots give: a tag, cluster or sub-rule slot as &lt;its name&gt; (a sub-rule's description
        /// as it is), a term by its name, a text as it is; the slots' restrictions joined by "|".
        /// </summary>
        public string GetDescriptionFromSlots()
        {
            return string.Join(" ", SlotSetups.Select(slot => string.Join("|", slot.SlotRestrictions.Select(GetDescription))));
        }

        private static string GetDescription(SlotRestrictionSetup restriction)
        {
            switch (restriction.GetSlotRestrictionType())
            {
                case SlotRestrictionType.Pattern:
                    return restriction.Pattern.Description;
                case SlotRestrictionType.Term:
                    return restriction.Term.Name;
                case SlotRestrictionType.SemanticAndTermTag:
                case SlotRestrictionType.SemanticCluster:
                    return "<" + restriction.Semantic.Name + ">";
                case SlotRestrictionType.Tag:
                    return "<" + restriction.TermTag.Description.ToLowerInvariant() + ">";
                default:
                    return restriction.Text;
            }
        }

        /// <summary>
        /// Removes the slot (and its token), with the relationship sides resting on it (a relationship left without
        /// its verb or without any other side goes too) and the metaproperties whose value is the slot. The rest keep
        /// their order; the description is proposed again.
        /// </summary>
        public bool DeleteSlot(int slotIndex)
        {
            if (slotIndex < 0 || slotIndex >= SlotSetups.Count)
            {
                return false;
            }
            SlotSetup slot = SlotSetups[slotIndex];
            SlotSetups.RemoveAt(slotIndex);
            if (slotIndex < Tokens.Count)
            {
                Tokens.RemoveAt(slotIndex);
            }
            foreach (Rshp_PatternSlotSetup relationship in Relationships)
            {
                relationship.LeftSides.RemoveAll(side => side.SlotSetup == slot);
                relationship.RightSides.RemoveAll(side => side.SlotSetup == slot);
                if (relationship.VerbSide != null && relationship.VerbSide.SlotSetup == slot)
                {
                    relationship.VerbSide = null;
                }
            }
            Relationships.RemoveAll(relationship => !relationship.IsValid());
            Metaproperties.RemoveAll(meta => meta.VALUE_As_Pattern_SLOT != null && slot.SlotRestrictions.Contains(meta.VALUE_As_Pattern_SLOT));
            Description = GetDescriptionFromSlots();
            return true;
        }

        /// <summary>
        /// The first slot without a restriction (none, or only blank texts), or -1 when every slot is set up.
        /// </summary>
        public int GetFirstEmptySlot()
        {
            return SlotSetups.FindIndex(slot => !slot.SlotRestrictions.Any(IsSet));
        }

        private static bool IsSet(SlotRestrictionSetup restriction)
        {
            return restriction != null && (restriction.GetSlotRestrictionType() != SlotRestrictionType.Text || !string.IsNullOrWhiteSpace(restriction.Text));
        }

        /// <summary>
        /// Whether the syntax step may be left: there are slots, each one restricted. The reason when not.
        /// </summary>
        public bool ValidateSlots(out string message)
        {
            message = null;
            if (SlotSetups.Count == 0)
            {
                message = Properties.Resources.SYNTAX_SETUP_STEP_CANNOT_BE_SLOT_FREE;
                return false;
            }
            int emptySlot = GetFirstEmptySlot();
            if (emptySlot >= 0)
            {
                message = string.Format(Properties.Resources.StringFormatSelectSlot, emptySlot + 1);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Whether the description may name the rule: not blank, and no other live rule has it. The reason when not.
        /// </summary>
        public bool ValidateDescription(out string message)
        {
            message = null;
            if (string.IsNullOrWhiteSpace(Description))
            {
                message = Properties.Resources.CANNOT_INSERT_PATTERN;
                return false;
            }
            string description = Description.Trim();
            if (dataStore.Engine.Patterns.Values.Any(pattern => pattern != EditingInferenceRule && pattern.State != CAKEElementState.Deleted && pattern.Description == description))
            {
                message = Properties.Resources.ANOTHER_PATTERN_ALREADY_EXISTS;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Whether the metaproperties may be kept: each has an attribute, and a value slot or a value that passes its
        /// check (a number for the number types).
        /// </summary>
        public bool ValidateMetaproperties()
        {
            return Metaproperties.All(meta => !string.IsNullOrWhiteSpace(meta.ATTRIBUTE_As_String)
                && (meta.VALUE_As_Pattern_SLOT != null || meta.Check() == MetapropertyValueError.None));
        }

        /// <summary>
        /// Loads the rule into the steps: its example as the sentence, a slot per rule slot, its relationships and its
        /// metaproperties.
        /// </summary>
        public void LoadPattern(Pattern pattern)
        {
            EditingInferenceRule = pattern;
            Sentence = pattern.Example;
            Description = pattern.Description;
            Tokens.Clear();
            SlotSetups.Clear();
            Relationships.Clear();
            Metaproperties.Clear();
            Dictionary<Pattern_SLOT, SlotSetup> slots = new Dictionary<Pattern_SLOT, SlotSetup>();
            foreach (Pattern_SLOT patternSlot in pattern.Pattern_SLOTs)
            {
                SlotSetup slot = new SlotSetup();
                slot.SlotRestrictions.Add(SlotRestrictionSetup.FromPatternSlot(patternSlot));
                SlotSetups.Add(slot);
                slots[patternSlot] = slot;
            }
            foreach (List<Pattern_SLOT_RSHP_Info> sides in pattern.RSHPsToGenerate())
            {
                Rshp_PatternSlotSetup relationship = new Rshp_PatternSlotSetup();
                foreach (Pattern_SLOT_RSHP_Info side in sides)
                {
                    SlotSetup slot = null;
                    if (side.PatternSLOT != null)
                    {
                        slots.TryGetValue(side.PatternSLOT, out slot);
                    }
                    Rshp_PatternSlotBitSetup bit = new Rshp_PatternSlotBitSetup(slot, side, null);
                    if (side.RoleOfTheSLOT.IsVerb())
                    {
                        relationship.VerbSide = bit;
                    }
                    else if (side.IsLeftSide())
                    {
                        relationship.LeftSides.Add(bit);
                    }
                    else
                    {
                        relationship.RightSides.Add(bit);
                    }
                }
                Relationships.Add(relationship);
            }
            foreach (Pattern_METAPROPERTY_Info meta in pattern.METAPROPERTIES(false))
            {
                SlotSetup valueSlot;
                Metaproperties.Add(new SlotRestrictionSetup_MetapropertyInfo
                {
                    ATTRIBUTE_As_String = meta.ATTRIBUTE_As_String,
                    VALUE_As_String = meta.VALUE_As_String,
                    ValueType = meta.ValueType,
                    OperationType = meta.OperationType,
                    VALUE_As_Pattern_SLOT = meta.VALUE_As_Pattern_SLOT != null && slots.TryGetValue(meta.VALUE_As_Pattern_SLOT, out valueSlot) ? valueSlot.SlotRestrictions[0] : null,
                });
            }
        }

        /// <summary>
        /// Writes the steps into the engine: a new rule (or the edited one, emptied first) with the description, the
        /// sentence as its example, a slot per slot set up (its first restriction), the relationships on those slots
        /// and the metaproperties (a value slot becomes the rule's slot). Refused (null) when the slots, the
        /// description or the metaproperties do not validate. Raises PatternCompleted with the rule.
        /// </summary>
        public Pattern CreatePattern(Type controlType)
        {
            string message;
            if (!ValidateSlots(out message) || !ValidateDescription(out message) || !ValidateMetaproperties())
            {
                return null;
            }

            Pattern pattern = EditingInferenceRule;
            if (pattern == null)
            {
                pattern = dataStore.Engine.AddPattern(Description.Trim());
            }
            else
            {
                pattern.ClearSLOTsRSHPsAndMETAPROPERTIES();
                pattern.Description = Description.Trim();
                if (pattern.State != CAKEElementState.NEW)
                {
                    pattern.State = CAKEElementState.Modified;
                }
            }
            pattern.Example = Sentence;
            pattern.LastModificationDate = DateTime.Now;

            Dictionary<SlotSetup, Pattern_SLOT> slots = new Dictionary<SlotSetup, Pattern_SLOT>();
            Dictionary<SlotRestrictionSetup, Pattern_SLOT> restrictions = new Dictionary<SlotRestrictionSetup, Pattern_SLOT>();
            foreach (SlotSetup slot in SlotSetups)
            {
                SlotRestrictionSetup restriction = slot.SlotRestrictions.First(IsSet);
                Pattern_SLOT patternSlot = pattern.AddSLOT(new Pattern_SLOT
                {
                    PatternRestriction = restriction.Pattern,
                    TermRestriction = restriction.Term,
                    TermTagRestriction = restriction.TermTag,
                    SemanticRestriction = restriction.Semantic,
                    NameRestriction = restriction.GetSlotRestrictionType() == SlotRestrictionType.Text ? restriction.Text : null,
                });
                slots[slot] = patternSlot;
                foreach (SlotRestrictionSetup slotRestriction in slot.SlotRestrictions)
                {
                    restrictions[slotRestriction] = patternSlot;
                }
            }

            int rshpIndex = 1;
            foreach (Rshp_PatternSlotSetup relationship in Relationships.Where(rshp => rshp != null && rshp.IsValid()))
            {
                List<Pattern_SLOT_RSHP_Info> sides = new List<Pattern_SLOT_RSHP_Info>();
                foreach (Rshp_PatternSlotBitSetup bit in new[] { relationship.VerbSide }.Concat(relationship.LeftSides).Concat(relationship.RightSides))
                {
                    Pattern_SLOT patternSlot;
                    bit.RshpInfo.PatternSLOT = bit.SlotSetup != null && slots.TryGetValue(bit.SlotSetup, out patternSlot) ? patternSlot : null;
                    bit.RshpInfo.RSHP_OfTheSLOT = rshpIndex;
                    sides.Add(bit.RshpInfo);
                }
                pattern.AddRSHPToGenerate(sides);
                rshpIndex++;
            }

            foreach (SlotRestrictionSetup_MetapropertyInfo meta in Metaproperties)
            {
                Pattern_SLOT valueSlot = null;
                if (meta.VALUE_As_Pattern_SLOT != null && !restrictions.TryGetValue(meta.VALUE_As_Pattern_SLOT, out valueSlot))
                {
                    valueSlot = meta.VALUE_As_Pattern_SLOT.OriginalPatternSlot;
                }
                pattern.AddMETAPROPERTY(new Pattern_METAPROPERTY_Info
                {
                    ATTRIBUTE_As_String = meta.ATTRIBUTE_As_String,
                    VALUE_As_String = meta.VALUE_As_String,
                    VALUE_As_Pattern_SLOT = valueSlot,
                    ValueType = meta.ValueType,
                    OperationType = meta.OperationType,
                });
            }

            EditingInferenceRule = pattern;
            OnPatternCompleted(pattern, controlType);
            return pattern;
        }

        protected void OnPatternCompleted(Pattern pattern, Type controlType)
        {
            if (PatternCompleted != null)
            {
                PatternCompleted(this, pattern, controlType);
            }
        }

        protected void OnPatternCancelled(Type controlType, bool isDuplicate)
        {
            if (PatternCancelled != null)
            {
                PatternCancelled(this, controlType, isDuplicate);
            }
        }

        public override void Dispose()
        {
            PatternCompleted = null;
            PatternCancelled = null;
            base.Dispose();
        }
    }
}
