/*
 * Builds search keys for each complex pattern: strings of slot rule weights joined by "-", one for
 * each combination of optional, repetitive, wildcard ("#") and OR-alternative slots. The keys are
 * stored with the pattern's simple weights and trailing slots under its InternalCode.
 * CP_AllSimplePatternsOfComplexPatternByOrder must run first, supplying the ordered slots and the
 * OR map that CP_GenerateKeysHashSet hands to the fill methods. Those methods share one key array
 * that grows in ArrayDimension chunks, with NumRedimensions passed by ref; a single null marks the
 * empty combination and two nulls in a row end the keys. Other methods gather patterns into
 * SortedLists, track maximum group weights, detect sub-pattern loops and run pre- and post-build
 * steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cake.Engine;
using Cake.Engine.Enums;

namespace Cake.Indexer.PatternsTree
{
    public partial class PatternsTree
    {
        /// <summary>
        /// Builds and registers the search structure for one complex pattern. The slots are ordered
        /// and analysed first, then key strings are generated from them. The three dictionaries
        /// then receive the keys, the simple-pattern weights and the trailing slots under the
        /// pattern's InternalCode. A pattern whose analysis yields no keys or no weights is not
        /// registered. An InternalCode that is already present keeps its earlier entries, and the
        /// newly built data is discarded.
        /// </summary>
        private void CP_BuildComplexPatternsSearchStructure(PatternNode ComplexPatternNode)
        {
            List<Pattern_SLOT> PatternSLOTSForSimplePatternsOrdered = null;
            HashSet<string> ComplexPatternKeyHash = null;
            HashSet<int> SimplePatternsByWeight = null;
            // Allocated here because the analysis step only appends to it; this same list object
            // is what gets stored for the pattern.
            List<Pattern_SLOT> LastCompulsoryPattern_SLOTs = new List<Pattern_SLOT>();
            Dictionary<int, List<Pattern_SLOT>> OR_Slots = null;

            // The three shared dictionaries are created lazily on first use, so this method works
            // before anything else has allocated them.
            if (CP_ComplexPatternsSearchStructures == null)
            {
                CP_ComplexPatternsSearchStructures = new Dictionary<int, HashSet<string>>();
            }

            if (CP_ComplexPatternsContentAsSimplePatterns == null)
            {
                CP_ComplexPatternsContentAsSimplePatterns = new Dictionary<int, HashSet<int>>();
            }

            if (CP_LastPattern_SLOTForComplexPattern == null)
            {
                CP_LastPattern_SLOTForComplexPattern = new Dictionary<int, List<Pattern_SLOT>>();
            }

            // Must run before key generation. It returns the non-alternative slots sorted by
            // Weight and allocates SimplePatternsByWeight only when the pattern has slots. It also
            // appends the trailing slots to LastCompulsoryPattern_SLOTs and builds the OR
            // alternatives map.
            PatternSLOTSForSimplePatternsOrdered = CP_AllSimplePatternsOfComplexPatternByOrder(
                ComplexPatternNode.Pattern,
                ref SimplePatternsByWeight,
                LastCompulsoryPattern_SLOTs,
                ref OR_Slots);
            // Returns null when the pattern has no slots; that, together with a
            // SimplePatternsByWeight still null, stops the registration below.
            ComplexPatternKeyHash = CP_GenerateKeysHashSet(ComplexPatternNode.Pattern, PatternSLOTSForSimplePatternsOrdered, OR_Slots);
            // All three adds hang on one ContainsKey check against the first dictionary, so the
            // three stay in step as long as they are only filled here.
            if (ComplexPatternKeyHash != null &&
                SimplePatternsByWeight != null &&
                !CP_ComplexPatternsSearchStructures.ContainsKey(ComplexPatternNode.Pattern.InternalCode))
            {
                CP_ComplexPatternsSearchStructures.Add(ComplexPatternNode.Pattern.InternalCode, ComplexPatternKeyHash);
                CP_ComplexPatternsContentAsSimplePatterns.Add(ComplexPatternNode.Pattern.InternalCode, SimplePatternsByWeight);
                CP_LastPattern_SLOTForComplexPattern.Add(ComplexPatternNode.Pattern.InternalCode, LastCompulsoryPattern_SLOTs);
            }

            // The ordered list and the OR map are working data only; the stored hash set, weight
            // set and trailing-slot list are separate objects and are not affected by this
            // clearing.
            PatternSLOTSForSimplePatternsOrdered.Clear();
            if (OR_Slots != null)
            {
                OR_Slots.Clear();
                OR_Slots = null;
            }
        }

        /// <summary>
        /// Turns the ordered slots into the set of keys for a complex pattern. Each slot with a
        /// PatternRestriction extends a working array of partial keys through one of four fill
        /// methods. The method is picked in the order repetitive, optional, wildcard, normal, so a
        /// slot flagged both repetitive and optional goes to the repetitive one. Every entry before
        /// the first double null is then copied into the result, with a null written as "#".
        /// Returns null when the pattern has no slots, and an empty set when no slot has a
        /// restriction.
        /// </summary>
        private HashSet<string> CP_GenerateKeysHashSet(
            Pattern TheComplexPattern, 
            List<Pattern_SLOT> PatternSLOTSForSimplePatternsOrdered,   // The Caller of this function can use this list for others purposes
            Dictionary<int, List<Pattern_SLOT>> OR_Slots)
        {
            // Number of ArrayDimension-sized chunks the key array holds; it starts at one and the
            // fill methods raise it through ref whenever they grow the array.
            int NumRedimensions = 1;
            HashSet<string> result = null;
            List<Pattern_SLOT> ORSlotsList = null;

            if (TheComplexPattern.Pattern_SLOTs != null &&
                TheComplexPattern.Pattern_SLOTs.Count > 0)
            {
                
                // This array stores all the hash Keys for the pattern
                // The array is dynamic
                string[] KeysSet = null;

                if (result == null)
                {
                    result = new HashSet<string>();
                }

                // The weights need to be ordered in the Pattern_SLOTS list or SLOTHash. 
                // We use the list because we also need some useful info on the OptionalSLOTS, Repetitiveness, ...
                foreach (Pattern_SLOT PatternSLOTAsSubPattern in PatternSLOTSForSimplePatternsOrdered)
                {
                    // Slots without a PatternRestriction add nothing to the keys; the normal,
                    // optional and repetitive fill methods all read the restriction's Rule_Weight.
                    if (PatternSLOTAsSubPattern.PatternRestriction != null)
                    {
                        // The OR complexity for PatternSLOTAsSubPattern, if it exists
                        if(OR_Slots == null ||
                           !OR_Slots.TryGetValue(PatternSLOTAsSubPattern.Weight, out ORSlotsList))
                        {
                            // The alternatives map is looked up by the slot's Weight. When
                            // OR_Slots is null, TryGetValue is never called, so this reset is what
                            // stops a list found for an earlier slot from being reused.
                            ORSlotsList = null;
                        }

                        if (PatternSLOTAsSubPattern.Repetitive != Cake.Engine.Enums.SubPatternRepetitiveType.NO)
                        {
                            // A repetitive slot turns each existing key into one key per allowed
                            // repetition count.
                            CP_FillHashWithRepetitive_SLOT(
                                PatternSLOTAsSubPattern,
                                ref KeysSet,
                                ref NumRedimensions);
                        }
                        else if (PatternSLOTAsSubPattern.Optional_SLOT == true)
                        {
                            // An optional slot keeps each key and adds a copy ending in this
                            // weight, doubling the count.
                            CP_FillHashWithOptional_SLOT(
                                PatternSLOTAsSubPattern,
                                ref KeysSet,
                                ref NumRedimensions);
                        }
                        else if (PatternSLOTAsSubPattern.Wildcard)
                        {
                            // A wildcard slot adds a copy ending in "-#" for each non-null key.
                            CP_FillHashWithWildCard_SLOT(
                                PatternSLOTAsSubPattern,
                                ref KeysSet,
                                ref NumRedimensions);
                        }
                        else
                        {
                            // Only normal slots take OR alternatives; a slot with k alternatives
                            // multiplies the key count by k + 1.
                            CP_FillHashWithNormal_SLOT(
                                PatternSLOTAsSubPattern,
                                ref KeysSet,
                                ref NumRedimensions,
                                ORSlotsList);
                        }
                    }
                }

                if (KeysSet != null)
                {
                    // The key count is the index of the first null that is followed by another
                    // null or sits at the end. For example, a leading optional 8 followed by a
                    // normal 7 leaves ["7","8-7",null,...], so Nkeys is 2 and the result is
                    // {"7","8-7"}.
                    int Nkeys = CP_GetNextEmptyKey(KeysSet, NumRedimensions, ArrayDimension);
                    for (int i = 0; i < Nkeys; i++)
                    {
                        if (KeysSet[i] != null)
                        {
                            // The result is a HashSet, so identical keys produced by different
                            // combinations collapse into one.
                            result.Add(KeysSet[i]);
                        }
                        else
                        {
                            // A null entry here is a combination in which no weighted slot was
                            // chosen, and it is written as "#".
                            result.Add("#");
                        }
                    }
                    Array.Clear(KeysSet, 0, KeysSet.Length);
                    KeysSet = null;
                }
            }

            return result;
        }

        /// <summary>
        /// Appends the slot's Rule_Weight to every existing key in place, or writes it as the only
        /// key when none exist. No keys are produced from OR_SLOTSList, so the key count stays the
        /// same.
        /// </summary>
        private void CP_FillHashWithNormal_SLOT_OLD(Pattern_SLOT PatternSLOTAsSubPattern, 
            ref string[] Keys_Set, 
            ref int NumRedimensions,
            List<Pattern_SLOT> OR_SLOTSList)
        {
            // No OPTIONALS, nor REPETITIVES
            
            // Initialize if required
            CP_InitialDimensionOfArrays(ref Keys_Set, ref NumRedimensions, ArrayDimension);

            // Continue with the initial or an expanded arrays
            int chainIndex = CP_GetNextEmptyKey(Keys_Set, NumRedimensions, ArrayDimension);

            if (chainIndex == 0)
            {
                Keys_Set[0] = PatternSLOTAsSubPattern.PatternRestriction.Rule_Weight.ToString();
            }
            else
            {
                for (int i = 0; i < chainIndex; i++)
                {
                    // A null entry is the empty combination, so it becomes the weight alone with
                    // no "-" separator.
                    if (Keys_Set[i] == null)
                    {
                        Keys_Set[i] = PatternSLOTAsSubPattern.PatternRestriction.Rule_Weight.ToString();
                    }
                    else
                    {
                        Keys_Set[i] = Keys_Set[i] + "-" + PatternSLOTAsSubPattern.PatternRestriction.Rule_Weight.ToString();
                    }

                    // Check if it is needed to Redimension the Array
                    if (i + chainIndex == (ArrayDimension * NumRedimensions) - 1)
                    {
                        // Grows by one chunk once position i + chainIndex reaches the last index,
                        // the same test that CP_RedimensionArrays applies.
                        NumRedimensions++;
                        Array.Resize(ref Keys_Set, (ArrayDimension * NumRedimensions));
                    }
                }
            }
        }

        /// <summary>
        /// Appends a compulsory slot's weight to every key. For each OR alternative it also adds a
        /// copy of the previous keys ending in that alternative's weight. With previous keys
        /// ["5","5-8"], weight 7 and one alternative of weight 9, the keys become
        /// ["5-7","5-8-7","5-9","5-8-9"]. The first block is updated in place, and each alternative
        /// fills the next block of chainIndex entries.
        /// </summary>
        private void CP_FillHashWithNormal_SLOT(
            Pattern_SLOT PatternSLOTAsSubPattern,
            ref string[] Keys_Set,
            ref int NumRedimensions,
            List<Pattern_SLOT> OR_SLOTSList)
        {
            // No OPTIONALS, nor REPETITIVES

            // Initialize if required
            CP_InitialDimensionOfArrays(ref Keys_Set, ref NumRedimensions, ArrayDimension);

            // Continue with the initial or an expanded arrays
            int chainIndex = CP_GetNextEmptyKey(Keys_Set, NumRedimensions, ArrayDimension);

            // With no keys yet, the main weight goes to index 0 and each alternative's weight goes
            // to indexes 1, 2 and so on, each as a one-weight key.
            if (chainIndex == 0)
            {
                Keys_Set[0] = PatternSLOTAsSubPattern.PatternRestriction.Rule_Weight.ToString();
                if(OR_SLOTSList != null)
                {
                    int i = 1;
                    foreach (Pattern_SLOT ORSLOTAsSubPattern in OR_SLOTSList)
                    {
                        Keys_Set[i] = ORSLOTAsSubPattern.PatternRestriction.Rule_Weight.ToString();
                        // The array grows whenever the index just written is its last one. Because
                        // indexes advance by one, the next write always fits; the first write at
                        // index 1 needs ArrayDimension to be at least 2.
                        CP_RedimensionArrays(ref Keys_Set, i, ref NumRedimensions, ArrayDimension);
                        i++;
                    }
                }
            }
            else
            {
                // Snapshot taken before the in-place append below, because each alternative must
                // extend the keys as they were before this slot, not keys already ending in the
                // main weight.
                string[] PrevKeys_Set = new string[Keys_Set.Length];
                Array.Copy(Keys_Set, PrevKeys_Set, Keys_Set.Length);

                for (int i = 0; i < chainIndex; i++)
                {
                    if (Keys_Set[i] == null)
                    {
                        Keys_Set[i] = PatternSLOTAsSubPattern.PatternRestriction.Rule_Weight.ToString();
                    }
                    else
                    {
                        Keys_Set[i] = Keys_Set[i] + "-" + PatternSLOTAsSubPattern.PatternRestriction.Rule_Weight.ToString();
                    }

                    // Check if it is needed to Redimension the Index
                    if (i + chainIndex == (ArrayDimension * NumRedimensions) - 1)
                    {
                        // Growing when i + chainIndex reaches the last index makes room in advance
                        // for the first alternative block, which starts at index chainIndex.
                        NumRedimensions++;
                        Array.Resize(ref Keys_Set, (ArrayDimension * NumRedimensions));
                    }
                }

                if (OR_SLOTSList != null)
                {
                    // Alternative number n, counting from 1, fills indexes n*chainIndex to
                    // n*chainIndex + chainIndex - 1, so the blocks follow each other without gaps.
                    int ORIndex = 1;

                    foreach (Pattern_SLOT ORSLOTAsSubPattern in OR_SLOTSList)
                    {
                        for (int i = 0; i < chainIndex; i++)
                        {
                            if (PrevKeys_Set[i] == null)
                            {
                                // A null previous entry is the empty combination, so the
                                // alternative contributes its weight alone.
                                Keys_Set[i + (chainIndex * ORIndex)] = ORSLOTAsSubPattern.PatternRestriction.Rule_Weight.ToString();
                            }
                            else
                            {
                                Keys_Set[i + (chainIndex * ORIndex)] =
                                    PrevKeys_Set[i] + "-" + ORSLOTAsSubPattern.PatternRestriction.Rule_Weight.ToString();
                            }

                            // Check if it is needed to Redimension the Index
                            CP_RedimensionArrays(ref Keys_Set, i + (chainIndex * ORIndex), ref NumRedimensions, ArrayDimension);
                        }

                        ORIndex++;
                    }

                }
                if (PrevKeys_Set != null)
                {
                    Array.Clear(PrevKeys_Set, 0, PrevKeys_Set.Length);
                }
            }
        }

        /// <summary>
        /// Treats the slot as either present or absent. Each existing key is kept, and a copy with
        /// this weight appended is written in the block that follows, doubling the count. Keys
        /// ["5"] with weight 8 become ["5","5-8"], and keys [null,"8"] with weight 9 become
        /// [null,"8","9","8-9"].
        /// </summary>
        private void CP_FillHashWithOptional_SLOT(
            Pattern_SLOT PatternSLOTAsSubPattern,
            ref string[] Keys_Set,
            ref int NumRedimensions)
        {
            // Initialize if required
            CP_InitialDimensionOfArrays(ref Keys_Set, ref NumRedimensions, ArrayDimension);

            // Continue with the initial or an expanded array
            int chainIndex = CP_GetNextEmptyKey(Keys_Set, NumRedimensions, ArrayDimension);
            
            if (chainIndex == 0)
            {
                // For a leading optional slot, index 0 stays null as the empty combination and
                // index 1 holds the weight alone. CP_GetNextEmptyKey steps over this single null
                // because it only stops at two nulls in a row. Writing index 1 without a size
                // check needs ArrayDimension to be at least 2.
                Keys_Set[0] = null;
                Keys_Set[1] = PatternSLOTAsSubPattern.PatternRestriction.Rule_Weight.ToString();
            }
            else
            {
                // This Optional_SLOT has some Optional_SLOT or ReapetitiveOptional_SLOT SLOTs before in the pattern
                for (int i = 0; i < chainIndex; i++)
                {
                    if (Keys_Set[i] == null)
                    {
                        // The empty combination plus this slot is just the slot's weight.
                        Keys_Set[i + chainIndex] = PatternSLOTAsSubPattern.PatternRestriction.Rule_Weight.ToString();
                    }
                    else
                    {
                        Keys_Set[i + chainIndex] = Keys_Set[i] + "-" + PatternSLOTAsSubPattern.PatternRestriction.Rule_Weight.ToString();
                    }

                    // Check if it is needed to Redimension the Index
                    CP_RedimensionArrays(
                        ref Keys_Set,
                        i + chainIndex,
                        ref NumRedimensions,
                        ArrayDimension);
                }
            }
        }

        /// <summary>
        /// Expands each key by every allowed repetition count of one slot. For Num_Repetitive_SLOTs
        /// n, the combinations are the weight repeated 1 to n times and joined by "-". An optional
        /// slot adds a leading null for zero repetitions, so n = 2 with weight 4 gives ["4","4-4"],
        /// or [null,"4","4-4"] when optional. The first combination is appended to the existing
        /// keys in place, and combination k fills block k of chainIndex entries from the saved
        /// copy. A non-optional slot with n = 0 leaves the keys unchanged.
        /// </summary>
        private void CP_FillHashWithRepetitive_SLOT(
            Pattern_SLOT PatternSLOTAsSubPattern,
            ref string[] Keys_Set,
            ref int NumRedimensions)
        {
            // Initialize if required
            CP_InitialDimensionOfArrays(ref Keys_Set, ref NumRedimensions, ArrayDimension);

            int RepetitionsOfPattern_SLOT = PatternSLOTAsSubPattern.Num_Repetitive_SLOTs;

            if (PatternSLOTAsSubPattern.IsOptional)
            {
                // The zero-repetition entry for an optional slot takes one extra position in
                // front, so the loops below run once more.
                RepetitionsOfPattern_SLOT++;
            }

            string[] RepetitiveCombinations = new string[RepetitionsOfPattern_SLOT];
            string currentPattern_SLOTRule_Weight =
                PatternSLOTAsSubPattern.PatternRestriction.Rule_Weight.ToString();
            string KeyOfCombinationKeys = null;

            // Used to stored the previous content of multiple keys and to append the chain of combinations in the next lines
            string[] OldKeys_Set = new string[Keys_Set.Length];

            // Copy de Array
            if (RepetitionsOfPattern_SLOT > 1)
            {
                // The copy is only needed from the second combination onward. With a single
                // combination it stays all null and is never read.
                Array.Copy(Keys_Set, OldKeys_Set, Keys_Set.Length);
            }

            // Create the combination of repetitive keys
            for (int IndexForRepetitivePattern_SLOTs = 0;
                IndexForRepetitivePattern_SLOTs < RepetitionsOfPattern_SLOT;
                IndexForRepetitivePattern_SLOTs++)
            {
                if (IndexForRepetitivePattern_SLOTs == 0)
                {
                    if (PatternSLOTAsSubPattern.IsOptional)
                    {
                        // A null first combination stands for zero repetitions.
                        // KeyOfCombinationKeys stays null until index 1 starts the chain of
                        // weights.
                        RepetitiveCombinations[IndexForRepetitivePattern_SLOTs] = null;
                    }
                    else
                    {
                        RepetitiveCombinations[IndexForRepetitivePattern_SLOTs] = currentPattern_SLOTRule_Weight;
                        KeyOfCombinationKeys = currentPattern_SLOTRule_Weight;
                    }
                }
                else if (IndexForRepetitivePattern_SLOTs == 1 && PatternSLOTAsSubPattern.IsOptional)
                {
                    RepetitiveCombinations[IndexForRepetitivePattern_SLOTs] = currentPattern_SLOTRule_Weight;
                    KeyOfCombinationKeys = currentPattern_SLOTRule_Weight;
                }
                else
                {
                    // Each later combination is the previous one extended by one more copy of the
                    // weight: "4", then "4-4", then "4-4-4".
                    KeyOfCombinationKeys = KeyOfCombinationKeys + "-" + currentPattern_SLOTRule_Weight;
                    RepetitiveCombinations[IndexForRepetitivePattern_SLOTs] = KeyOfCombinationKeys;
                }
            }

            // Continue with the initial or an expanded arrays
            int chainIndex = CP_GetNextEmptyKey(Keys_Set, NumRedimensions, ArrayDimension);

            // Append to the ChainOfKeys the Keys for the repetitive SLOTs
            if (chainIndex == 0)
            {
                // When Append to the List, AND the list IS empty
                // If the List is empty, it means it is the first SLOT in the Pattern
                for (int IndexForRepetitivePattern_SLOTs = 0;
                    IndexForRepetitivePattern_SLOTs < RepetitionsOfPattern_SLOT;
                    IndexForRepetitivePattern_SLOTs++)
                {
                    // On an empty key array the combinations themselves become the keys, including
                    // the leading null for an optional slot.
                    Keys_Set[IndexForRepetitivePattern_SLOTs] = RepetitiveCombinations[IndexForRepetitivePattern_SLOTs];
                    CP_RedimensionArrays(
                        ref Keys_Set,
                        IndexForRepetitivePattern_SLOTs,
                        ref NumRedimensions,
                        ArrayDimension);
                }
            }
            else
            {
                // If it is not the first SLOT in the Pattern, and the Current Element is 
                // Repetitive, Optional or Repetitive Optional
                // then it has to be added all the combinations before
                for (int IndexForRepetitivePattern_SLOTs = 0; 
                    IndexForRepetitivePattern_SLOTs < RepetitionsOfPattern_SLOT; 
                    IndexForRepetitivePattern_SLOTs++)
                {
                    if (IndexForRepetitivePattern_SLOTs == 0)
                    {
                        // A null first combination, from an optional slot, leaves the existing
                        // keys as they are; that is what keeps the zero-repetition keys.
                        if (RepetitiveCombinations[IndexForRepetitivePattern_SLOTs] != null)
                        {
                            // No Optional: Repetitive SLOT as the 1st, 2nd, 3rd, ... of the pattern SLOTs list
                            // or Repetitive Optional SLOT as the 1st of the pattern SLOTs list
                            for (int i = 0; i < chainIndex; i++)
                            {
                                if (Keys_Set[i] == null)
                                {
                                    Keys_Set[i] = RepetitiveCombinations[IndexForRepetitivePattern_SLOTs];
                                }
                                else
                                {
                                    Keys_Set[i] = Keys_Set[i] + "-" + RepetitiveCombinations[IndexForRepetitivePattern_SLOTs];
                                }
                            }
                        }
                    }
                    else
                    {
                        // It is a Repetitive Optional SLOT with the 2nd, 3rd, or 4th of the Pattern_SLOT list.

                        for (int i = 0; i < chainIndex; i++)
                        {
                            // Generate the new combinations

                            if (OldKeys_Set[i] == null)
                            {
                                // Worked example: keys ["5","5-8"] (chainIndex 2) and combinations
                                // ["4","4-4"] end as ["5-4","5-8-4","5-4-4","5-8-4-4"]. This block
                                // reads OldKeys_Set because the first block was already changed in
                                // place.
                                Keys_Set[i + (chainIndex * IndexForRepetitivePattern_SLOTs)] = RepetitiveCombinations[IndexForRepetitivePattern_SLOTs];
                            }
                            else
                            {
                                Keys_Set[i + (chainIndex * IndexForRepetitivePattern_SLOTs)] = 
                                    OldKeys_Set[i] + "-" + RepetitiveCombinations[IndexForRepetitivePattern_SLOTs];
                            }

                            // Check if it is needed to Redimension the Index
                            CP_RedimensionArrays(
                                ref Keys_Set,
                                i + (chainIndex * IndexForRepetitivePattern_SLOTs),
                                ref NumRedimensions,
                                ArrayDimension);
                        }
                    }

                }
            }
            if (OldKeys_Set != null)
            {
                Array.Clear(OldKeys_Set, 0, OldKeys_Set.Length);
            }
        }

        /// <summary>
        /// Writes "#" as the only key when none exist. Otherwise it appends "-#" to every key in
        /// place, with null entries becoming "#". The count stays the same, and the wildcard
        /// appears in every key.
        /// </summary>
        private void CP_FillHashWithWildCard_SLOTOLD(
            Pattern_SLOT PatternSLOTAsSubPattern,
            ref string[] Keys_Set,
            ref int NumRedimensions)
        {
            // Initialize if required
            CP_InitialDimensionOfArrays(ref Keys_Set, ref NumRedimensions, ArrayDimension);

            // Continue with the initial or an expanded arrays
            int NumKeys = CP_GetNextEmptyKey(Keys_Set, NumRedimensions, ArrayDimension);

            if (NumKeys == 0)
            {
                Keys_Set[0] = "#";
            }
            else
            {
                for (int i = 0; i < NumKeys; i++)
                {
                    if (Keys_Set[i] == null)
                    {
                        Keys_Set[i] = "#";
                    }
                    else
                    {
                        Keys_Set[i] = Keys_Set[i] + "-" + "#";
                    }

                    // Check if it is needed to Redimension the Index = ( i + NumKeys )
                    if (i + NumKeys == (ArrayDimension * NumRedimensions) - 1)
                    {
                        NumRedimensions++;
                        Array.Resize(ref Keys_Set, (ArrayDimension * NumRedimensions));
                    }
                }
            }
        }

        /// <summary>
        /// Treats a wildcard as optional: each non-null key is kept, and a copy ending in "-#" is
        /// written in the next block, so keys ["5"] become ["5","5-#"]. With no keys yet nothing is
        /// written, so a leading wildcard leaves no trace in the keys. A null key produces no copy
        /// and leaves a single null at i + NumKeys, which the key count steps over.
        /// </summary>
        private void CP_FillHashWithWildCard_SLOT(
            Pattern_SLOT PatternSLOTAsSubPattern,
            ref string[] Keys_Set,
            ref int NumRedimensions)
        {
            
            // Initialize if required or redimension if required
            CP_InitialDimensionOfArrays(ref Keys_Set, ref NumRedimensions, ArrayDimension);

            // Continue with the initial or an expanded arrays
            int NumKeys = CP_GetNextEmptyKey(Keys_Set, NumRedimensions, ArrayDimension);

            if (NumKeys != 0)
            {
                for (int i = 0; i < NumKeys; i++)
                {
                    if (Keys_Set[i]  != null)
                    {
                        Keys_Set[i + NumKeys] = Keys_Set[i] + "-" + "#";
                    }

                    // Check if it is needed to Redimension the Index = ( i + NumKeys )
                    CP_RedimensionArrays(
                        ref Keys_Set, 
                        i + NumKeys, 
                        ref NumRedimensions, 
                        ArrayDimension);
                }
            }
        }

        private void CP_RedimensionArrays(
            ref string[] Keys_Set, 
            int i, 
            ref int NumRedimensions,
            int ArrayDimension)
        {
            // Grows the array by one ArrayDimension chunk when index i is its last slot, and
            // raises NumRedimensions to match. Callers pass the index they just wrote, so the
            // following index is guaranteed to exist.
            if (i == (ArrayDimension * NumRedimensions) - 1)
            {
                NumRedimensions++;
                Array.Resize(ref Keys_Set, (ArrayDimension * NumRedimensions));
            }
        }

        private void CP_InitialDimensionOfArrays(ref string[] Keys_Set, ref int NumRedimensions, int ArrayDimension)
        {
            // Allocates the first chunk for a null or empty array. Array lengths are expected to
            // equal ArrayDimension * NumRedimensions, which every resize in this file keeps.
            if (Keys_Set == null || Keys_Set.Length == 0)
            {
                Keys_Set = new string[ArrayDimension * NumRedimensions];
            }

            // Adds a chunk when the last entry is filled, so each fill method starts with a
            // trailing null that CP_GetNextEmptyKey can stop at.
            if (Keys_Set[(ArrayDimension * NumRedimensions) - 1] != null)
            {
                NumRedimensions++;
                Array.Resize(ref Keys_Set, (ArrayDimension * NumRedimensions));
            }
        }

        /// <summary>
        /// Returns the number of keys in use: the first index holding a null that is followed by
        /// another null or is the last index. A lone null between keys, the empty combination, is
        /// passed over, so [null,"8","8-7",null,null] gives 3. Returns -1 when no such index
        /// exists; in the fill methods, CP_InitialDimensionOfArrays prevents that by keeping the
        /// last entry null.
        /// </summary>
        private int CP_GetNextEmptyKey(string[] Keys_Set, int NumRedimensions, int ArrayDimension)
        {
            int result = -1;
            for (int i = 0; i < ArrayDimension * NumRedimensions; i++)
            {
                if (Keys_Set[i] == null)
                {
                    if (i == ArrayDimension * NumRedimensions - 1 ||
                       Keys_Set[i + 1] == null)
                    {
                        result = i;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Slot analysis that walks Pattern_SLOTs in list order rather than sorting by Weight
        /// first. A slot whose ComplexOr equals the last recorded compulsory one never advances the
        /// last compulsory weight, even when that value is 0. The OR grouping, the sorted result
        /// and the collection of trailing slots otherwise follow the same steps as
        /// CP_AllSimplePatternsOfComplexPatternByOrder.
        /// </summary>
        internal List<Pattern_SLOT> CP_AllSimplePatternsOfComplexPatternByOrderOLD(
            Pattern Pattern,
            ref HashSet<int> SimplePatternsByWeight,
            List<Pattern_SLOT> LastCompulsoryPattern_SLOTs,
            ref Dictionary<int, List<Pattern_SLOT>> OR_Slots)
        {
            // Keyed by Weight, so the returned slots come out in ascending Weight order and only
            // the first slot met for each Weight is kept.
            SortedDictionary<int, Pattern_SLOT> WordTojenPattern_SLOTs = new SortedDictionary<int, Pattern_SLOT>();
            HashSet<Pattern_SLOT> ORSLots = null;

            if (Pattern != null &&
                Pattern.Pattern_SLOTs.Count > 0)
            {
                if (SimplePatternsByWeight == null)
                {
                    SimplePatternsByWeight = new HashSet<int>();
                }

                if (OR_Slots == null)
                {
                    OR_Slots = new Dictionary<int, List<Pattern_SLOT>>();
                }
                else
                {
                    OR_Slots.Clear();
                }

                ORSLots = new HashSet<Pattern_SLOT>();
                int LastCompulsoryWeight = -1;
                int LastCompulsoryOR = -1;
                int ParentWeightOR = -1;
                List<Pattern_SLOT> OrSLotsList = null;

                foreach (var item in Pattern.Pattern_SLOTs)
                {
                    if (!item.IsOptional &&
                        !item.IsWildCard &&
                        LastCompulsoryWeight < item.Weight &&
                        LastCompulsoryWeight < item.Weight &&
                        LastCompulsoryOR != item.ComplexOr)
                    {
                        LastCompulsoryWeight = item.Weight;
                        LastCompulsoryOR = item.ComplexOr;
                    }

                    // Add all the items of the same ComplexORGroup, in the OR_Slots dictionary
                    if(ParentWeightOR == item.ComplexOr &&
                       item.ComplexOr != 0)
                    {
                        // We have detected OR groups in the Expression
                        if (!OR_Slots.TryGetValue(ParentWeightOR, out OrSLotsList))
                        {
                            OrSLotsList = new List<Pattern_SLOT>();
                            OR_Slots.Add(ParentWeightOR, OrSLotsList);
                        }
                        OrSLotsList.Add(item);
                        ORSLots.Add(item);
                    }
                    // OR members are grouped only when they are adjacent in list order, not in
                    // Weight order.
                    ParentWeightOR = item.ComplexOr;
                }

                // Now, we just collect the Pattern_SLOTS which are not complexes ORs
                int PatternSLotKey = -1;
                foreach (Pattern_SLOT item in Pattern.Pattern_SLOTs)
                {
                    if (item.PatternRestriction != null)
                    {
                        PatternSLotKey = item.Weight;
                        if (!ORSLots.Contains(item) &&
                            !WordTojenPattern_SLOTs.ContainsKey(PatternSLotKey))
                        {
                            WordTojenPattern_SLOTs.Add(PatternSLotKey, item);
                        }

                        // Wildcard SLOTs are not part of the Key
                        if (item.IsWildCard == false)
                        {
                            // To generate the SearchStructure key it is need the SimplePatterns to use
                            SimplePatternsByWeight.Add(item.PatternRestriction.Rule_Weight);
                        }
                        if (LastCompulsoryWeight != -1)
                        {
                            if (item.Weight >= LastCompulsoryWeight)
                            {
                                // Because this pass follows list order, the trailing slots come
                                // out in list order, while the returned slots are still sorted by
                                // Weight.
                                LastCompulsoryPattern_SLOTs.Add(item);
                            }
                        }
                    }
                }

                if (ORSLots != null)
                {
                    ORSLots.Clear();
                    ORSLots = null;
                }
            }

            List<Pattern_SLOT> result = WordTojenPattern_SLOTs.Values.ToList();
            WordTojenPattern_SLOTs.Clear();
            WordTojenPattern_SLOTs = null;

            return result;
        }

        /// <summary>
        /// Analyses the slots of a complex pattern for key generation. Slots are first sorted by
        /// Weight, keeping the first one for each Weight. One pass then finds the last compulsory
        /// slot and groups OR alternatives, and a second pass builds the outputs. It returns the
        /// non-alternative slots in Weight order and adds each non-wildcard Rule_Weight once to
        /// SimplePatternsByWeight. When the pattern is null or has no slots, it returns an empty
        /// list and leaves the ref parameters untouched.
        /// </summary>
        internal List<Pattern_SLOT> CP_AllSimplePatternsOfComplexPatternByOrder(
            Pattern Pattern,
            ref HashSet<int> SimplePatternsByWeight,
            List<Pattern_SLOT> LastCompulsoryPattern_SLOTs,
            ref Dictionary<int, List<Pattern_SLOT>> OR_Slots)
        {
            SortedDictionary<int, Pattern_SLOT> WordTojenPattern_SLOTs = 
                new SortedDictionary<int, Pattern_SLOT>();
            HashSet<Pattern_SLOT> ORSLots = null;

            if (Pattern != null &&
                Pattern.Pattern_SLOTs.Count > 0)
            {
                if (SimplePatternsByWeight == null)
                {
                    SimplePatternsByWeight = new HashSet<int>();
                }

                if (OR_Slots == null)
                {
                    OR_Slots = new Dictionary<int, List<Pattern_SLOT>>();
                }
                else
                {
                    // A reused map is emptied so that groups from an earlier pattern cannot leak
                    // into this one.
                    OR_Slots.Clear();
                }

                ORSLots = new HashSet<Pattern_SLOT>();

                SortedList<int, Pattern_SLOT> OrderedPattern_SLOTs =
                    new SortedList<int, Pattern_SLOT>();

                foreach (Pattern_SLOT item in Pattern.Pattern_SLOTs)
                {
                    // Later slots with a Weight already taken are dropped here and take no part in
                    // anything below.
                    if (!OrderedPattern_SLOTs.ContainsKey(item.Weight))
                    {
                        OrderedPattern_SLOTs.Add(item.Weight, item);
                    }
                }

                // Search the Last Compulsory Pattern_SLOT. If it is not a wildcard.
                // The Wildcard Pattern_SLOTs are not compulsory
                // We also need to initialize the OR_Slots.
                int LastCompulsoryWeight = -1;
                int LastCompulsoryOR = -1;
                int ParentWeightOR = -1;
                List<Pattern_SLOT> OrSLotsList = null;

                foreach (Pattern_SLOT item in OrderedPattern_SLOTs.Values)
                {
                    // The last compulsory slot is the highest-weight slot that is neither optional
                    // nor a wildcard and whose ComplexOr is zero or differs from the previous
                    // compulsory slot. This way the members of one OR group after the first do not
                    // move it forward.
                    if (!item.IsOptional &&
                        !item.IsWildCard &&
                        LastCompulsoryWeight < item.Weight &&
                        LastCompulsoryWeight < item.Weight &&
                        (item.ComplexOr == 0 || LastCompulsoryOR != item.ComplexOr))
                    {
                        LastCompulsoryWeight = item.Weight;
                        LastCompulsoryOR = item.ComplexOr;
                    }

                    // Add all the items of the same ComplexORGroup, in the OR_Slots dictionary
                    if (ParentWeightOR == item.ComplexOr &&
                       item.ComplexOr != 0)
                    {
                        // We have detected OR groups in the Expression
                        if (!OR_Slots.TryGetValue(ParentWeightOR, out OrSLotsList))
                        {
                            OrSLotsList = new List<Pattern_SLOT>();
                            OR_Slots.Add(ParentWeightOR, OrSLotsList);
                        }
                        // ORSLots also collects the alternatives, so the next pass can keep them
                        // out of the returned slots.
                        OrSLotsList.Add(item);
                        ORSLots.Add(item);
                    }
                    // The next slot joins a group only when it directly follows, in Weight order,
                    // a slot with the same non-zero ComplexOr. The first member is never added and
                    // stays a normal slot. With ComplexOr 0, 3, 3, 0 on Weights 1 to 4, OR_Slots
                    // becomes {3: [slot of Weight 3]} and the slots of Weights 1, 2 and 4 are
                    // returned.
                    ParentWeightOR = item.ComplexOr;
                }

                int PatternSLotKey = -1;
                foreach (Pattern_SLOT item in OrderedPattern_SLOTs.Values)
                {
                    // Slots without a PatternRestriction are skipped entirely: they are not
                    // returned, add no weight and never count as trailing slots.
                    if (item.PatternRestriction != null)
                    {
                        PatternSLotKey = item.Weight;
                        if (!ORSLots.Contains(item) &&          // Not part of alternative ORs complex rule
                            !WordTojenPattern_SLOTs.ContainsKey(PatternSLotKey))
                        {
                            WordTojenPattern_SLOTs.Add(PatternSLotKey, item);
                        }

                        // Wildcard SLOTs are not part of the Key
                        if (item.IsWildCard == false)
                        {
                            // To generate the SearchStructure key it is need the SimplePatterns to use
                            SimplePatternsByWeight.Add(item.PatternRestriction.Rule_Weight);
                        }
                        // Collects the last compulsory slot and every slot after it by Weight,
                        // including optional, wildcard and alternative slots. With no compulsory
                        // slot found, the list stays empty.
                        if (LastCompulsoryWeight != -1)
                        {
                            if (item.Weight >= LastCompulsoryWeight)
                            {
                                LastCompulsoryPattern_SLOTs.Add(item);
                            }
                        }
                    }
                }

                if (ORSLots != null)
                {
                    ORSLots.Clear();
                    ORSLots = null;
                }

                if (OrderedPattern_SLOTs != null)
                {
                    OrderedPattern_SLOTs.Clear();
                    OrderedPattern_SLOTs = null;
                }
                
            }

            // The SortedDictionary yields the slots in ascending Weight order.
            List<Pattern_SLOT> result = WordTojenPattern_SLOTs.Values.ToList();
            WordTojenPattern_SLOTs.Clear();
            WordTojenPattern_SLOTs = null;

            return result;
        }

        /// <summary>
        /// Reports whether a pattern's sub-pattern nesting reaches cMaxAcceptedLevelsOfSubPatterns.
        /// Either the depth returned by AntiLoopControl or the length of the trace it fills can
        /// trigger this. The caller's trace is emptied and set to null before the walk, so
        /// afterwards it holds only what AntiLoopControl wrote. Throws ApplicationException when
        /// the pattern's InternalCode is not in Patterns. A null node stored under that code yields
        /// false.
        /// </summary>
        public bool ExistsPatternLoop(Pattern Pattern, ref List<int> trace)
        {
            // Only the trace reset is done under AntiLoopLock; the lookup, the AntiOverflow reset
            // and the traversal run outside it.
            lock (AntiLoopLock)
            {
                if (trace != null)
                {
                    // Clear empties the caller's list object itself, not only this reference to
                    // it.
                    trace.Clear();
                    trace = null;
                }
            }

            PatternNode patternNode;
            if (Patterns.TryGetValue(Pattern.InternalCode, out patternNode))
            {
                ///////////////////////////////
                // Zero the Anti Overflow
                AntiOverflow = 0;

                ///////////////////////////////
                // Check if there are loops
                // We use a threshold of 50, if a pattern has more than ".cMaxAcceptedLevelsOfSubPatterns" levels of recursive sub-patterns 
                // we return a loop exists to avoid a Stack Overflow
                if (patternNode != null)
                {
                    int count = patternNode.AntiLoopControl(Patterns, ref trace);
                    int tracecount = 0;
                    // The trace can stay null if AntiLoopControl does not fill it, in which case
                    // only the returned count decides.
                    if (trace != null)
                    {
                        tracecount = trace.Count;
                    }

                    // Reaching either limit, not only exceeding it, counts as a loop.
                    if (count >= cMaxAcceptedLevelsOfSubPatterns ||
                        tracecount >= cMaxAcceptedLevelsOfSubPatterns)
                    {
                        return true;
                    }
                }
            }
            else
            {
                throw new ApplicationException("The pattern tree has not been loaded for the pattern to be analyzed. Please refresh the pattern tree with this pattern before calling this function");
            }
            return false;
        }

        /// <summary>
        /// Collects every pattern of the engine flagged Indexable into a SortedList ordered by
        /// Pattern's default comparer, each with value 0. SortedList.Add throws if two patterns
        /// compare equal.
        /// </summary>
        private static SortedList<Pattern, int> GetAllIndexablePatterns(CAKEEngine engine)
        {
            SortedList<Pattern, int> AllPatterns = new SortedList<Pattern, int>();

            foreach (Pattern Pattern in engine.Patterns.Values)
            {
                if (Pattern.Indexable)
                {
                    AllPatterns.Add(Pattern, 0);
                }
            }
            return AllPatterns;
        }

        /// <summary>
        /// Wraps one pattern in the same SortedList form, or returns an empty list for null; the
        /// Indexable flag is not checked here.
        /// </summary>
        private static SortedList<Pattern, int> GetAllIndexablePatternsByPattern(Pattern ThePattern)
        {
            SortedList<Pattern, int> AllPatterns = new SortedList<Pattern, int>();
            if (ThePattern != null)
            {
                AllPatterns.Add(ThePattern, 0);
            }
            return AllPatterns;
        }

        private static SortedList<Pattern, int> GetAllIndexablePatternsByPatterns(List<Pattern> patterns)
        {
            SortedList<Pattern, int> AllPatterns = null;
            // The list starts as null so that the helper allocates a fresh one.
            GetAllIndexablePatternsByPatterns(ref AllPatterns, patterns);
            return AllPatterns;
        }

        /// <summary>
        /// Merges patterns into the given list with value 0, creating the list when it is null.
        /// Patterns already present, including repeats within the input, are skipped.
        /// </summary>
        private static void GetAllIndexablePatternsByPatterns(
            ref SortedList<Pattern, int> AllIndexablePatterns, 
            List<Pattern> patterns)
        {
            // We just catch the patterns and add them to the hash
            if (AllIndexablePatterns == null)
            {
                AllIndexablePatterns = new SortedList<Pattern, int>();
            }

            if (patterns != null &&
                patterns.Count > 0)
            {
                foreach (Pattern Pattern in patterns)
                {
                    if (!AllIndexablePatterns.ContainsKey(Pattern))
                    {
                        AllIndexablePatterns.Add(Pattern, 0);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the list given by the group's Patterns() when the group exists and is not
        /// Deleted; otherwise it returns the empty list allocated above.
        /// </summary>
        private static SortedList<Pattern, int> GetAllIndexablePatternsByPatternGroup(Pattern_Group PatternGroupToLoad)
        {
            SortedList<Pattern, int> AllPatterns = new SortedList<Pattern, int>();
            if (PatternGroupToLoad != null && 
                PatternGroupToLoad.State != CAKEElementState.Deleted)
            {
                AllPatterns = PatternGroupToLoad.Patterns();
            }
            return AllPatterns;
        }

        /// <summary>
        /// Merges the patterns of every group that is not in the Deleted state. A pattern listed by
        /// several groups keeps the value from the first group that lists it.
        /// </summary>
        private static SortedList<Pattern, int> GetAllIndexablePatternsByPatternGroups(
            List<Pattern_Group> PatternGroupsToLoad)
        {
            SortedList<Pattern, int> AllPatterns = new SortedList<Pattern, int>();
            if (PatternGroupsToLoad != null)
            {
                foreach (Pattern_Group PatternGroup in PatternGroupsToLoad)
                {
                    if (PatternGroup.State != CAKEElementState.Deleted)
                    {
                        SortedList<Pattern, int> patterns = PatternGroup.Patterns();
                        if (PatternGroup != null && patterns.Count > 0)
                        {
                            AddElementsToHashSet(AllPatterns, patterns);
                        }
                    }
                }
            }
            return AllPatterns;
        }

        private void UpdatePatternsUsedToBuildTheTree(SortedList<Pattern, int> loadedPatterns)
        {
            // Stores the latest modification date among the loaded patterns, as computed by
            // GetLastModificationDateOfAnyTreeBuildingPattern, for later comparison.
            lastModificationDateOfAnyTreeBuildingPattern = GetLastModificationDateOfAnyTreeBuildingPattern(loadedPatterns);
        }

        /// <summary>
        /// Copies entries missing from PatternsHash together with their values; keys already
        /// present keep their existing value. Does nothing when either list is null.
        /// </summary>
        private static void AddElementsToHashSet(
            SortedList<Pattern, int> PatternsHash, 
            SortedList<Pattern, int> Patterns)
        {
            if (Patterns != null &&
                PatternsHash != null)
            {
                foreach (KeyValuePair<Pattern, int> Pattern in Patterns)
                {
                    if (!PatternsHash.ContainsKey(Pattern.Key))
                    {
                        PatternsHash.Add(Pattern.Key, Pattern.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Same merge for a plain list, but it uses each pattern's Rule_Weight as the value instead
        /// of 0.
        /// </summary>
        private static void AddElementsToHashSet(SortedList<Pattern, int> PatternsHash, List<Pattern> Patterns)
        {
            if (Patterns != null &&
                PatternsHash != null)
            {
                foreach (Pattern Pattern in Patterns)
                {
                    if (!PatternsHash.ContainsKey(Pattern))
                    {
                        PatternsHash.Add(Pattern, Pattern.Rule_Weight);
                    }
                }
            }
        }

        /// <summary>
        /// Results accumulate in MaxPattern_WeightInAllSelectedGroups across groups and across
        /// calls, since nothing here clears that map.
        /// </summary>
        private void AssignPatternWeightForPatternGroups(List<Pattern_Group> PatternGroups)
        {
            if (PatternGroups != null)
            {
                foreach (Pattern_Group PatternGroup in PatternGroups)
                {
                    AssignPatternWeightForPatternGroup(PatternGroup);
                }
            }
        }

        /// <summary>
        /// Records, for each pattern of the group, the highest positive value seen so far, keyed by
        /// InternalCode. Values of 0 or below are ignored. A pattern seen with 3 in one group and 5
        /// in another ends at 5; seen with 5 and then 3, it stays at 5.
        /// </summary>
        private void AssignPatternWeightForPatternGroup(Pattern_Group PatternGroup)
        {
            if (PatternGroup != null)
            {
                int MaxWeightForPattern = 0;
                foreach (KeyValuePair<Pattern, int> Pattern in PatternGroup.Patterns())
                {
                    if (Pattern.Value > 0)
                    {
                        MaxWeightForPattern = 0;
                        if (!MaxPattern_WeightInAllSelectedGroups.TryGetValue(
                            Pattern.Key.InternalCode, 
                            out MaxWeightForPattern))
                        {
                            // New Key
                            MaxPattern_WeightInAllSelectedGroups.Add(
                                Pattern.Key.InternalCode,
                                Pattern.Value);

                            // As it is a new key, the Max Weight is the weight of this first pattern
                            MaxWeightForPattern = Pattern.Value;
                        }

                        // For a new key MaxWeightForPattern was just set to this same value, so
                        // the test fails and no second write happens. For an existing key, the
                        // stored value is replaced only by a larger one.
                        if (Pattern.Value > MaxWeightForPattern)
                        {
                            MaxPattern_WeightInAllSelectedGroups[Pattern.Key.InternalCode] = Pattern.Value;
                        }
                    }
                }
            }
        }

        public int GetMaxWeightForPatternInSelectedGroups(int PatternCode)
        {
            int MaxWeightForPattern = 0;
            // A pattern that is not found gets 0, the default that TryGetValue leaves in the out
            // variable.
            MaxPattern_WeightInAllSelectedGroups.TryGetValue(PatternCode, out MaxWeightForPattern);
            return MaxWeightForPattern;
        }

        public int GetWeightUsed(Pattern Pattern)
        {
            int MaxWeightForPattern = GetMaxWeightForPatternInSelectedGroups(Pattern.InternalCode);
            // Only positive values are ever stored, so 0 means the pattern has no group weight,
            // and the pattern's own Rule_Weight applies.
            if (MaxWeightForPattern == 0)
            {
                // This weight is already set in the Pattern Structure
                MaxWeightForPattern = Pattern.Rule_Weight;
            }

            return MaxWeightForPattern;
        }
                
        // Load all the related information of the patterns:
        // - subterm tags
        // - subsemantics
        // - root term tags
        private void BuildPreAdditionalInfo()
        {
            // Reloads all three sets when either SubTermTags or SubSemantics is empty. The root
            // term tags are not checked, so they are only reloaded together with the other two.
            if (this.SubTermTags.Count == 0 || this.SubSemantics.Count == 0)
            {
                LoadAllSubTermTags();
                LoadAllSubSemantics();
                LoadAllRootTermTags();
            }
        }

        private void BuildPostAdditionalInfo()
        {
            // Each generator is created on first use, or re-initialized with the current
            // LocalEngine and IndexerConfigurationEmulation. Both are set up before
            // BuildExtensionStructures runs.
            if (this.RelationshipsGenerator == null)
            {
                this.RelationshipsGenerator = new RelationshipsGenerator(this.LocalEngine,
                                                            this,
                                                            this.IndexerConfigurationEmulation);
            }
            else
            {
                this.RelationshipsGenerator.Init(this.LocalEngine,
                                            this,
                                            this.IndexerConfigurationEmulation);
            }

            if (this.METAPROPERTIESGenerator == null)
            {
                this.METAPROPERTIESGenerator = new METAPROPERTIESGenerator(this.LocalEngine, this.IndexerConfigurationEmulation);
            }
            else
            {
                this.METAPROPERTIESGenerator.Init(this.LocalEngine, this.IndexerConfigurationEmulation);
            }

            this.BuildExtensionStructures();

            // Both sub-pattern maps are emptied first, so LoadAllSubPatternsNew fills them from
            // empty collections.
            this.AllSubPatternsOfAPattern.Clear();
            this.AllSubPatternsOfAPatternByWeight.Clear();
            LoadAllSubPatternsNew();
        }

        /// <summary>
        /// Overload that discards the PatternNode returned through the out parameter and keeps only
        /// the HashSet of patterns.
        /// </summary>
        private HashSet<Pattern> BuildPattern(Pattern Pattern)
        {
            PatternNode PatternNodeForPattern;
            return this.BuildPattern(Pattern, out PatternNodeForPattern);
        }

    }
}
