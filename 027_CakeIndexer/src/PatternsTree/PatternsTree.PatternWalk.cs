/*
 * Matches the tokens of InputPhrase, from a given start position, against the slot tree of one
 * stored pattern, and records how far the match reached. MatchTextToOnePattern runs a loop over
 * the tokens. For each token it calls NextNodeIsValid, which asks GetNextValidSLOT to test
 * candidate slots through SLOTFulfills: the pattern's first slots at the start, otherwise the
 * successors of LastValidSLOT. The walk shares tree fields: LastValidSLOT,
 * LastValidPositionInPhrase, ValidLastNodeInfo, AllValidSLOTNodesForLastPosition, ActiveWildCard,
 * and three stacks that each have their own lock. TreeStateInfo snapshots of the stack counts let
 * a failed pattern or a rejected candidate be rolled back, and the remaining methods turn a
 * matching log or a slot's restrictions into text.
 */
namespace Cake.Indexer.PatternsTree
{
    using System;
    using System.Linq;
    using System.Text;
    using System.Collections.Generic;

    using Cake.Engine;
    using Cake.Utilities;

    public partial class PatternsTree
    {
        /// <summary>
        /// Returns true when the pattern matched starting at PositionInPhraseToStart, and on
        /// success fills AuthoringInfoToUse with the matched range and flags; on failure the tree
        /// is reverted from the snapshot taken at entry. A null pattern, or one not registered in
        /// Patterns, returns false and touches no tree state. The ref node lists and matching logs
        /// are only passed down to GetNextValidSLOT, which rotates the two lists after every token
        /// it tests.
        /// </summary>
        private bool MatchTextToOnePattern(
            ref List<SLOTNode> LastLevelValidNodes,
            ref List<SLOTNode> CurrentValidNodes,
            bool subpattern,
            int PositionInPhraseToStart,
            int AbsolutePhraseIndex,
            Pattern PatternToFollow,
            SLOTNode SLOTNodeThatLaunchesSubPattern,
            ref AuthoringInfo AuthoringInfoToUse,
            ref MatchingLog currentMatchingLog,
            ref MatchingLog finalMatchingLog)
        {
            // Stays false unless one of the terminating branches of the token loop sets it.
            bool success = false;

            // Patterns is keyed by InternalCode, so a pattern object that is not registered in
            // this tree is never walked.
            if(PatternToFollow != null && Patterns.ContainsKey(PatternToFollow.InternalCode))
            {
                //*****キーによって持ってきた処理パターンを入れた
                var patternNode = Patterns[PatternToFollow.InternalCode];  //defined as PatternNode

                // we save the tree state so we can revert it later in case of failure
                var treeState = new TreeStateInfo(
                    tree: this,
                    subPatternCount: SubPatternsStack.Count,
                    lastValidSLOTCount: LastValidSLOTStack.Count,
                    validSLOTCount: ValidSLOTsStack.Count,
                    lastValidPositionInPhrase: LastValidPositionInPhrase
                    );

                // we expand this subpattern
                var subPatternInfo = this.FillSubPatternInfo(
                    subpatternNode: this.Patterns[PatternToFollow.InternalCode], sLOTNodeThatLaunchesSubPattern: SLOTNodeThatLaunchesSubPattern);

                // Both stacks are pushed before the phrase checks below, so even an empty phrase
                // leaves entries behind; these are undone by the revert when success stays false.
                lock (SubPatternInfoLock)
                {
                    //*****取得する予定のパターンを 保管
                    this.SubPatternsStack.Push(subPatternInfo);
                }

                lock (LastValidSLOTStackLock)
                {
                    //*****現状定義されてあるValid Slot Nodeを保管（一時的な）
                    this.LastValidSLOTStack.Push(this.LastValidSLOT);
                }

                // we check that previous lists are not null and the input phrase has something in it
                if (InputPhrase != null &&  InputPhrase.Count > 0 )
                {
                    // Outside authoring mode the pattern is tried only if the tokens left after
                    // the start position can fill its minimum slot count. For example, 5 tokens, a
                    // start of 3 and a minimum of 3 leave only 2, so the loop is skipped and the
                    // state is reverted.
                    if (InputPhrase != null && ( this.WorkAsAuthoring || InputPhrase.Count - PositionInPhraseToStart >= patternNode.MinNumberOfRequiredSLOTS_NEW(this.Patterns) ))
                    {
                        // Holds the token count, so the loop's last index is Count - 1.
                        var maxPhraseIndex = InputPhrase.Count;

                        var j = 0;

                        // Written through NextNodeIsValid by SLOTFulfills. When it ends up beyond
                        // j, the match consumed more tokens than the current one, and the loop
                        // jumps ahead to that index.
                        var phraseIndexStoredInCaseOfWildCardLateForcedReduction = 0;

                        // Reset for this pattern; the snapshot in treeState still holds the
                        // caller's value for a revert.
                        this.LastValidPositionInPhrase = 0;

                        // True exactly when the current token matched some candidate slot.
                        bool minumumSLOTsFulfilled = false;
                        // Set once a matched slot reaches the position that validates the pattern.
                        // From then on, a later token that matches nothing can still end the loop
                        // successfully.
                        bool lastValidPositionObained = false;
                        bool fulfilledIncompleteSubPattern = false;
                        // Only the first matched token is tested against the pattern's first
                        // slots; the flag is cleared after a match that does not end the loop.
                        bool startsPattern = true;

                        // This flag and the next three are handed to FillAuthoringInfo. They
                        // record, in order: the matched slot has no successors; the token is the
                        // last of the phrase; validation happened while startsPattern was still
                        // set; and the pattern was both validated and fulfilled.
                        bool lastValidPositionInPhrase = false;
                        bool lastPositionInPhrase = false;
                        bool fulfilledUntilLastValidPositionInPhrase = false;
                        bool thePatternIsFulfilledAndLastValidPositionObtained = false;

                        // The slot matched by the current token, or null when no candidate
                        // matched.
                        SLOTNode nextValidSLOTNode = null;

                        // used in authoring
                        AuthoringInfo currentAuthoringInfo = null;
                        // Collects the valid subpatterns reported through currentAuthoringInfo on
                        // validated tokens; it is cleared after the loop.
                        HashSet<Pattern> currentAccumulatedValidSubPatterns = null;

                        // The body may step j back by one or jump it forward, so the bound alone
                        // does not fix the number of iterations.
                        for (j = PositionInPhraseToStart; j <= maxPhraseIndex - 1; j++)
                        {
                            // Besides returning the match, this call makes the matched slot
                            // LastValidSLOT, so the tests below read the newly matched slot.
                            nextValidSLOTNode = this.NextNodeIsValid(
                                subpattern: subpattern,
                                lastLevelValidNodes: ref LastLevelValidNodes,
                                currentValidNodes: ref CurrentValidNodes,
                                PhraseIndex: j,
                                StartsPattern: startsPattern,
                                ActivePatternNode: patternNode,
                                PositionInPhraseToStart: PositionInPhraseToStart,
                                NewIndexInPhrase: ref phraseIndexStoredInCaseOfWildCardLateForcedReduction,
                                IndexInfoInCaseOfSubPattern: ref currentAuthoringInfo,
                                AbsolutePhraseIndex: AbsolutePhraseIndex,
                                currentMatchingLog: ref currentMatchingLog,
                                finalMatchingLog: ref finalMatchingLog);

                            minumumSLOTsFulfilled = nextValidSLOTNode != null ? true : false;

                            // Entered when the token matched. It is also entered when the pattern
                            // was already validated and no wildcard can absorb more tokens,
                            // because no wildcard is active or the last valid slot has no
                            // successors.
                            if (minumumSLOTsFulfilled || (lastValidPositionObained && (!ActiveWildCard || LastValidSLOT.NextNodes == null || LastValidSLOT.NextNodes.Count == 0)))
                            {
                                // A matched wildcard slot that has successors: NextNodeIsValid has
                                // already made the wildcard LastValidSLOT, so the same token is
                                // retried against the wildcard's successors.
                                if (nextValidSLOTNode != null
                                    && nextValidSLOTNode.Pattern_SLOT.Wildcard
                                    && LastValidSLOT.NextNodes != null
                                    && LastValidSLOT.NextNodes.Count > 0)
                                {
                                    // Cancels the loop's j++ so the next iteration sees the same
                                    // token.
                                    j--;
                                }
                                else if (minumumSLOTsFulfilled)
                                {
                                    // For example, j = 4 with a stored index of 6 sets j to 6, and
                                    // the loop's increment goes on at 7.
                                    if (phraseIndexStoredInCaseOfWildCardLateForcedReduction > j)
                                    {
                                        j = phraseIndexStoredInCaseOfWildCardLateForcedReduction;
                                    }

                                    // A normal pattern is validated once the matched slot's
                                    // Position reaches SLOTPositionThatMakesValidThePattern. A
                                    // pattern flagged ISFalseRepetitivePattern is validated only
                                    // when the matched slot has no successors.
                                    if ((!PatternToFollow.ISFalseRepetitivePattern
                                        && this.LastValidSLOT.Pattern_SLOT.Position >= this.LastValidSLOT.Pattern_Tree.SLOTPositionThatMakesValidThePattern)
                                        ||
                                        (PatternToFollow.ISFalseRepetitivePattern
                                        && this.LastValidSLOT.NextNodes.Count == 0))
                                    {
                                        lastValidPositionObained = true;

                                        // Incomplete means subpattern info came back but its
                                        // pattern is not fulfilled; a null info counts as
                                        // complete.
                                        fulfilledIncompleteSubPattern = currentAuthoringInfo == null || (currentAuthoringInfo != null && currentAuthoringInfo.ThePatternIsFulfilled) ? false : true;

                                        // The last-node record is updated only when it belongs to
                                        // the slot just matched.
                                        if (this.ValidLastNodeInfo != null && this.ValidLastNodeInfo.ValidSLOTNode == this.LastValidSLOT)
                                        {
                                            this.ValidLastNodeInfo.IncompleteSubPatternInLastValidPosition = fulfilledIncompleteSubPattern;
                                        }

                                        // Without subpattern info, reaching the validating
                                        // position is enough to count the pattern as fulfilled.
                                        if (currentAuthoringInfo == null || currentAuthoringInfo.ThePatternIsFulfilled)
                                        {
                                            thePatternIsFulfilledAndLastValidPositionObtained = true;

                                            if (this.ValidLastNodeInfo != null && this.ValidLastNodeInfo.ValidSLOTNode == this.LastValidSLOT)
                                            {
                                                this.ValidLastNodeInfo.ThePatternIsFulfilled = true;
                                            }
                                        }

                                        this.InsertValidSubPatternsInHashSet(currentAuthoringInfo, ref currentAccumulatedValidSubPatterns);
                                    }

                                    // True only when the validating match was made on the
                                    // pattern's first matched token.
                                    fulfilledUntilLastValidPositionInPhrase = startsPattern ? true : false;

                                    // A slot without successors ends the pattern, and this flag
                                    // makes the test below stop the loop.
                                    if (this.LastValidSLOT.NextNodes == null || this.LastValidSLOT.NextNodes.Count == 0)
                                    {
                                        lastValidPositionInPhrase = true;
                                    }

                                    // For example, with 6 tokens, j = 5 is the last position.
                                    if (j >= maxPhraseIndex - 1)
                                    {
                                        lastPositionInPhrase = true;
                                    }

                                    // Recorded on every matched token, whether or not it validated
                                    // the pattern.
                                    this.LastValidPositionInPhrase = j;
                                }

                                // The loop ends on three cases. First, a terminal slot. Second,
                                // the last token, when in authoring mode or when the pattern is
                                // fulfilled; since | binds tighter than &&, both alternatives need
                                // lastPositionInPhrase. Third, a token that matches nothing after
                                // the pattern was validated.
                                if (lastValidPositionInPhrase || (lastPositionInPhrase && this.WorkAsAuthoring | thePatternIsFulfilledAndLastValidPositionObtained) || (!minumumSLOTsFulfilled && lastValidPositionObained))
                                {
                                    success = true;
                                    // A terminal slot reached with an incomplete subpattern is not
                                    // passed to FillAuthoringInfo as the last valid position.
                                    if (lastValidPositionInPhrase && fulfilledIncompleteSubPattern)
                                    {
                                        lastValidPositionInPhrase = false;
                                    }

                                    // Only for the outermost pattern, with one entry on
                                    // SubPatternsStack, does the wildcard take the text from the
                                    // current token to the end of the phrase.
                                    if (ActiveWildCard && SubPatternsStack.Count == 1 && nextValidSLOTNode != null)
                                    {

                                        nextValidSLOTNode.FulfilledInputInfo.AccumulatedTextForWildCard = CreateAPhraseFromInputInfo(
                                            pPosictionInPhrase1: j, pPosictionInPhrase2: InputPhrase.Count - 1);
                                    }

                                    // With a PatternRestriction slot and a recorded last node, the
                                    // recorded node is passed as the second slot; otherwise
                                    // LastValidSLOT fills both.
                                    if (LastValidSLOT.Pattern_SLOT.PatternRestriction == null || this.ValidLastNodeInfo == null || this.ValidLastNodeInfo.ValidSLOTNode == null)
                                    {
                                        AuthoringInfoToUse = FillAuthoringInfo(
                                            LastValidSLOT,
                                            LastValidSLOT,
                                            AbsolutePhraseIndex,
                                            PatternToFollow,
                                            PositionInPhraseToStart,
                                            LastValidPositionInPhrase,
                                            lastValidPositionInPhrase,
                                            lastPositionInPhrase,
                                            fulfilledUntilLastValidPositionInPhrase,
                                            thePatternIsFulfilledAndLastValidPositionObtained,
                                            fulfilledIncompleteSubPattern,
                                            ref AuthoringInfoToUse);
                                    }
                                    else
                                    {
                                        AuthoringInfoToUse = this.FillAuthoringInfo(
                                            LastValidSLOT,
                                            this.ValidLastNodeInfo.ValidSLOTNode,
                                            AbsolutePhraseIndex,
                                            PatternToFollow,
                                            PositionInPhraseToStart,
                                            LastValidPositionInPhrase, lastValidPositionInPhrase,
                                            lastPositionInPhrase,
                                            fulfilledUntilLastValidPositionInPhrase,
                                            thePatternIsFulfilledAndLastValidPositionObtained,
                                            fulfilledIncompleteSubPattern,
                                            ref AuthoringInfoToUse);
                                    }

                                    // The per-token subpattern info is disposed with false once
                                    // FillAuthoringInfo has run.
                                    if (currentAuthoringInfo != null)
                                    {
                                        currentAuthoringInfo.Dispose(false);
                                    }

                                    break;
                                }
                                else
                                {
                                    // After a matched token that does not end the loop, later
                                    // tokens are tested against LastValidSLOT's successors instead
                                    // of the first slots.
                                    if (startsPattern)
                                    {
                                        startsPattern = false;
                                    }

                                    if (currentAuthoringInfo != null)
                                    {
                                        currentAuthoringInfo.Dispose(false);
                                    }
                                }
                            }
                            else if (ActiveWildCard)
                            {
                                // No slot matched while a wildcard is active. The token is
                                // absorbed into the wildcard slot's accumulated text, and the loop
                                // goes on to the next token.
                                if (this.LastValidSLOT.Pattern_SLOT.IsWildCard)
                                {
                                    // When empty, the text is seeded from the wildcard slot's own
                                    // input. Otherwise token j is appended after a space; for
                                    // example, "red" followed by "big" gives "red big".
                                    if (LastValidSLOT.FulfilledInputInfo.AccumulatedTextForWildCard == null)
                                    {
                                        LastValidSLOT.FulfilledInputInfo.AccumulatedTextForWildCard =
                                            LastValidSLOT.FulfilledInputInfo.InputText;
                                    }
                                    else
                                    {
                                        LastValidSLOT.FulfilledInputInfo.AccumulatedTextForWildCard = string.Join(
                                            " ",
                                            LastValidSLOT.FulfilledInputInfo.AccumulatedTextForWildCard,
                                            InputPhrase[j].InputText);

                                        // For an unrestricted slot, the running text is also
                                        // stored on token j, and the token is pushed onto
                                        // ValidSLOTsStack under the wildcard slot with position j.
                                        if (LastValidSLOT.Pattern_SLOT.PatternRestriction == null)
                                        {
                                            lock (ValidSLOTsStackLock)
                                            {
                                                InputPhrase[j].AccumulatedTextForWildCard = LastValidSLOT.FulfilledInputInfo.AccumulatedTextForWildCard;

                                                this.ValidSLOTsStack.Push(
                                                    new SLOTNodeAndInputInfo(
                                                        SLOTNode: this.LastValidSLOT,
                                                        FulfilledInputInfo: this.InputPhrase[j],
                                                        InputTextPosition: j
                                                        )
                                                    );
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // No match, no wildcard and the pattern not ended. The walk can
                                // still succeed if a slot matched at the phrase's last token was
                                // recorded earlier, and this pattern is the entry at index Count -
                                // 1 of SubPatternsStack's enumeration (the earliest push, for a
                                // Stack<T> that enumerates newest first).
                                if (this.AllValidSLOTNodesForLastPosition.Count > 0 && patternNode == this.SubPatternsStack.ElementAt(this.SubPatternsStack.Count - 1).PatternNode)
                                {
                                    // The first recorded last-position node supplies both slots,
                                    // and its StartIndex and EndIndex supply the range. The
                                    // terminal-slot flag is passed as false and the last-position
                                    // flag as true.
                                    AuthoringInfoToUse = this.FillAuthoringInfo(this.AllValidSLOTNodesForLastPosition.First().ValidSLOTNode, this.AllValidSLOTNodesForLastPosition.First().ValidSLOTNode,
                                        AbsolutePhraseIndex,
                                        PatternToFollow,
                                        this.AllValidSLOTNodesForLastPosition.First().StartIndex,
                                        this.AllValidSLOTNodesForLastPosition.First().EndIndex,
                                        false,
                                        true,
                                        fulfilledUntilLastValidPositionInPhrase,
                                        false,
                                        fulfilledIncompleteSubPattern,
                                        ref AuthoringInfoToUse);

                                    AuthoringInfoToUse.ValidPath = this.AllValidSLOTNodesForLastPosition.First().ValidPath;

                                    // Set even though the current token matched nothing.
                                    success = true;
                                }

                                if (currentAuthoringInfo != null)
                                {
                                    currentAuthoringInfo.Dispose(false);
                                }

                                // Any wildcard text left on the last valid slot is dropped before
                                // the loop stops.
                                if (LastValidSLOT != null && LastValidSLOT.Pattern_SLOT != null &&
                                    LastValidSLOT.FulfilledInputInfo != null)
                                {
                                    LastValidSLOT.FulfilledInputInfo.AccumulatedTextForWildCard = null;
                                }

                                // This branch always stops the loop, whether or not it found a
                                // recorded last-position match.
                                break;
                            }
                        }

                        // A failed walk under an active wildcard clears the slot's accumulated
                        // text and then resets the strings held on the input phrase.
                        if (ActiveWildCard && !success)
                        {
                            LastValidSLOT.FulfilledInputInfo.AccumulatedTextForWildCard = null;
                            this.ResetAccumulatedStringsInInputPhrase();
                        }

                        if (currentAccumulatedValidSubPatterns != null)
                        {
                            currentAccumulatedValidSubPatterns.Clear();
                        }
                    }

                    // Failure restores the tree from the snapshot taken at entry, which recorded
                    // the stack counts and LastValidPositionInPhrase before this pattern's pushes.
                    if (!success)
                    {
                        treeState.RevertTreeStateSimpleMode();
                    }
                    else if (AuthoringInfoToUse != null)
                    {
                        // subPatternInfo is passed by ref and checked for null afterwards.
                        this.FindPatternInStack(PatternToFollow, ref subPatternInfo);

                        if (subPatternInfo != null)
                        {
                            // Copies the range matched by this pattern onto its stack entry.
                            subPatternInfo.StartIndex = AuthoringInfoToUse.StartIndex;
                            subPatternInfo.EndIndex = AuthoringInfoToUse.EndIndex;
                        }
                    }
                }

                if (treeState != null)
                {
                    treeState.Dispose();
                }
                // Cleared at the end of every attempt on a registered pattern, whatever the
                // result.
                ActiveWildCard = false;
            }

            return success;
        }

        /// <summary>
        /// Wraps GetNextValidSLOT. On a match it makes the matched slot LastValidSLOT and records
        /// it on ValidSLOTsStack, unless the slot has a PatternRestriction. When no candidate
        /// matched, it returns null and leaves LastValidSLOT as it was.
        /// </summary>
        private SLOTNode NextNodeIsValid(
            bool subpattern,
            ref List<SLOTNode> lastLevelValidNodes,
            ref List<SLOTNode> currentValidNodes,
            int PhraseIndex,
            bool StartsPattern,
            PatternNode ActivePatternNode,
            int PositionInPhraseToStart,
            ref int NewIndexInPhrase,
            ref AuthoringInfo IndexInfoInCaseOfSubPattern,
            int AbsolutePhraseIndex,
            ref MatchingLog currentMatchingLog,
            ref MatchingLog finalMatchingLog
            )
        {
            SLOTNode nextValidSLOTNode = null;
            nextValidSLOTNode = this.GetNextValidSLOT(
                 subpattern: subpattern,
                 lastLevelValidNodes: ref lastLevelValidNodes,
                 currentValidNodes: ref currentValidNodes,
                 PhraseIndex: PhraseIndex,
                 StartsPattern: StartsPattern,
                 ActivePatternNode: ActivePatternNode,
                 PositionInPhraseToStart: PositionInPhraseToStart,
                 NewPhraseIndex: ref NewIndexInPhrase,
                 IndexInfoInCaseOfSubPattern: ref IndexInfoInCaseOfSubPattern,
                 AbsolutePhraseIndex: AbsolutePhraseIndex,
                 currentMatchingLog: ref currentMatchingLog,
                 finalMatchingLog: ref finalMatchingLog);

            if (nextValidSLOTNode != null)
            {
                this.LastValidSLOT = nextValidSLOTNode;

                if (nextValidSLOTNode.Pattern_SLOT.PatternRestriction == null)
                {
                    lock (ValidSLOTsStackLock)
                    {
                        // The entry's InputTextPosition is PositionInPhraseToStart, the pattern's
                        // start position.
                        this.ValidSLOTsStack.Push(
                            new SLOTNodeAndInputInfo(
                                SLOTNode: nextValidSLOTNode,
                                FulfilledInputInfo: nextValidSLOTNode.FulfilledInputInfo,
                                InputTextPosition: PositionInPhraseToStart
                                )
                            );
                    }
                }
            }

            return nextValidSLOTNode;
        }

        /// <summary>
        /// Tests every candidate slot against token PhraseIndex and picks one to return. The others
        /// are still tried, so that matches at the last token are recorded and each candidate's
        /// FulfilledInputInfo is set or cleared. Returns null for a null ActivePatternNode.
        /// </summary>
        private SLOTNode GetNextValidSLOT(
            bool subpattern,
            ref List<SLOTNode> lastLevelValidNodes,
            ref List<SLOTNode> currentValidNodes,
            int PhraseIndex,
            bool StartsPattern,
            PatternNode ActivePatternNode,
            int PositionInPhraseToStart,
            ref int NewPhraseIndex,
            ref AuthoringInfo IndexInfoInCaseOfSubPattern,
            int AbsolutePhraseIndex,
            ref MatchingLog currentMatchingLog,
            ref MatchingLog finalMatchingLog
            )
        {
            SLOTNode nextValidSLOTNode = null;
            AuthoringInfo outInfoInCaseOfSubPattern = null;
            int newIndexInPhrase = 0;
            // Set once a top-level (non-subpattern) candidate without successors has been chosen,
            // so only the first such terminal candidate can take the choice through that route.
            bool ThereIsSLOTValidAndPatternNotFulfilled = false;
            // Tells, for each matching candidate, whether it was chosen; the starting value is
            // overwritten before it is read.
            bool nodeError = true;
            // Once a fulfilled candidate is chosen, later candidates can replace it only through
            // the terminal-slot route.
            bool thePatternWasFulfilledForOneOfTheNodes = false;

            ValidLastNodeInfo currentValidLastNodeInfo = null;

            if (ActivePatternNode != null)
            {
                HashSet<SLOTNode> nodeValidCandidates = null;

                if (StartsPattern)
                {
                    nodeValidCandidates = ActivePatternNode.FirstSLOTs;
                }
                else
                {
                    nodeValidCandidates = this.LastValidSLOT.NextNodes;
                }

                // Snapshot taken before any candidate runs. With several candidates, each match is
                // followed by a revert to it, so every candidate is tested from the same tree
                // state.
                var treeState = new TreeStateInfo(
                    tree: this,
                    subPatternCount: this.SubPatternsStack.Count,
                    lastValidSLOTCount: this.LastValidSLOTStack.Count,
                    validSLOTCount: this.ValidSLOTsStack.Count,
                    lastValidPositionInPhrase: this.LastValidPositionInPhrase
                    );
                // Holds the state saved for the chosen candidate. A later replacement calls
                // CopyStateForMultipleNodesSearch again, so the saved state belongs to the last
                // chosen candidate.
                TreeStateInfo treeStateFirstNode = null;

                foreach (SLOTNode nodeCandidate in nodeValidCandidates)
                {
                    // Passed as includeAsFirstNode. It is true only when a final log is kept,
                    // LastValidSLOT is still null, and the candidate has no PatternRestriction.
                    var lastLevelMatchingLog = finalMatchingLog != null &&
                        this.LastValidSLOT == null &&
                        nodeCandidate.Pattern_SLOT.PatternRestriction == null;

                    currentValidLastNodeInfo = null;

                    if (this.SLOTFulfills(
                        LastLevelValidNodes: lastLevelValidNodes,
                        CurrentValidNodes: currentValidNodes,
                        includeAsFirstNode: lastLevelMatchingLog,
                        SLOTNode: nodeCandidate,
                        IndexInPhrase: PhraseIndex,
                        NewPhraseIndex: ref NewPhraseIndex,
                        SubPatternInfo: ref IndexInfoInCaseOfSubPattern,
                        AbsolutePhraseIndex: AbsolutePhraseIndex,
                        currentMatchingLog: ref currentMatchingLog,
                        finalMatchingLog: ref finalMatchingLog)
                        )
                    {
                        // A matching candidate stores the token it matched; non-matching ones are
                        // cleared in the else branch.
                        nodeCandidate.FulfilledInputInfo = this.InputPhrase[PhraseIndex];

                        if (nodeCandidate.Pattern_SLOT.PatternRestriction == null)
                        {
                            // Only unrestricted slots set whether the token may be formalized as
                            // an occurrence; when several match, the last one tested wins.
                            this.InputPhrase[PhraseIndex].CanBeFormalizedAsOccurence = !nodeCandidate.Pattern_SLOT.DisableOccurrenceFormalization;
                        }

                        // The first match is always chosen. A later match replaces it when no
                        // fulfilled candidate is chosen yet and this one is fulfilled
                        // (unrestricted with no subpattern info, or with fulfilled info). Outside
                        // a subpattern, it also replaces it when no terminal candidate is chosen
                        // yet and this one's NextNodes is an empty list.
                        if (nextValidSLOTNode == null ||
                            (
                            !thePatternWasFulfilledForOneOfTheNodes
                            &&
                                ((IndexInfoInCaseOfSubPattern == null && nodeCandidate.Pattern_SLOT.PatternRestriction == null)
                                || (IndexInfoInCaseOfSubPattern != null && IndexInfoInCaseOfSubPattern.ThePatternIsFulfilled))
                                || (!subpattern
                                && !ThereIsSLOTValidAndPatternNotFulfilled
                                && nodeCandidate.NextNodes != null
                                && nodeCandidate.NextNodes.Count == 0
                                )
                            )
                            )
                        {
                            nodeError = true;

                            if (!subpattern && nodeCandidate.NextNodes.Count == 0)
                            {
                                ThereIsSLOTValidAndPatternNotFulfilled = true;
                            }

                            nextValidSLOTNode = nodeCandidate;

                            // With a single candidate there is nothing to restore, so the state
                            // copy and the reverts are skipped.
                            if (nodeValidCandidates.Count > 1)
                            {
                                // Saves NewPhraseIndex, the subpattern info and the tree state
                                // produced by this candidate before the revert below resets the
                                // tree for the next candidate.
                                this.CopyStateForMultipleNodesSearch(
                                    NewPhraseIndex,
                                    IndexInfoInCaseOfSubPattern,
                                    ref newIndexInPhrase,
                                    ref outInfoInCaseOfSubPattern,
                                    ref treeStateFirstNode
                                    );
                            }

                            if (
                                (IndexInfoInCaseOfSubPattern == null && nodeCandidate.Pattern_SLOT.PatternRestriction == null)
                                || (IndexInfoInCaseOfSubPattern != null && IndexInfoInCaseOfSubPattern.ThePatternIsFulfilled)
                                )
                            {
                                thePatternWasFulfilledForOneOfTheNodes = true;
                            }
                        }
                        else
                        {
                            nodeError = false;
                        }

                        // A match at the phrase's last token on an unrestricted slot is added to
                        // AllValidSLOTNodesForLastPosition, whether or not it was chosen.
                        // MatchTextToOnePattern falls back to the first entry when a token matches
                        // nothing and no wildcard is active.
                        if (PhraseIndex == this.InputPhrase.Count - 1 && nodeCandidate.Pattern_SLOT.PatternRestriction == null)
                        {
                            currentValidLastNodeInfo = this.FillValidLastNodeInfo(
                                validSLOTNode: nodeCandidate,
                                subPatternsStack: this.SubPatternsStack,
                                ValidPath: this.BuildValidPathText(nodeCandidate),
                                InputInInfo: PhraseIndex);

                            this.AllValidSLOTNodesForLastPosition.Add(currentValidLastNodeInfo);

                            // Only a chosen candidate becomes ValidLastNodeInfo.
                            if (nodeError)
                            {
                                this.ValidLastNodeInfo = currentValidLastNodeInfo;
                            }
                        }

                        if (nodeValidCandidates.Count > 1)
                        {
                            treeState.RevertTreeStateSimpleMode();
                        }
                    }
                    else
                    {
                        nodeCandidate.FulfilledInputInfo = null;
                    }
                }

                // The list pair rotates after each token. lastLevelValidNodes is emptied and, if
                // currentValidNodes has entries, replaced by a copy of them while
                // currentValidNodes is emptied. For example, current {A, B} becomes last {A, B}
                // and current {}; an empty current leaves last empty.
                if (lastLevelValidNodes != null && lastLevelValidNodes.Count > 0)
                {
                    lastLevelValidNodes.Clear();
                }
                if (currentValidNodes != null && currentValidNodes.Count > 0)
                {
                    // ToList makes a separate list, so the Clear on the next line does not empty
                    // it.
                    lastLevelValidNodes = currentValidNodes.ToList();
                    currentValidNodes.Clear();
                }

                // Puts back the chosen candidate's NewPhraseIndex, subpattern info and tree state,
                // because the per-candidate reverts left the tree at the snapshot.
                if (nextValidSLOTNode != null && nodeValidCandidates.Count > 1)
                {
                    this.RevertStateForMultipleNodesSearch(
                        newIndexInPhrase, outInfoInCaseOfSubPattern, ref NewPhraseIndex, ref IndexInfoInCaseOfSubPattern
                        , treeStateFirstNode
                        );
                }

                if (treeState != null)
                {
                    treeState.Dispose();
                }

                if (treeStateFirstNode != null)
                {
                    treeStateFirstNode.Dispose();
                }
            }

            return nextValidSLOTNode;
        }

        /// <summary>
        /// Builds an indented text dump of a matching log: one line per top-level slot, followed by
        /// its nested matches from PrintSlotNode. Returns an empty string when the log or its
        /// Matchings is null or empty.
        /// </summary>
        private string PrintMatchingLog(MatchingLog matchingLog)
        {
            var sb = new StringBuilder();
            if (matchingLog != null && matchingLog.Matchings != null && matchingLog.Matchings.Count > 0)
            {
                foreach (var subPatternMatch in matchingLog.Matchings)
                {
                    sb.AppendLine(subPatternMatch.Key.ToString());
                    if (subPatternMatch.Key.NextLogMatchings != null && subPatternMatch.Key.NextLogMatchings.Count > 0)
                    {
                        // Nested lines start with one space of indent.
                        this.PrintSlotNode(sb, subPatternMatch, " ");
                    }
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Prints depth-first, one line per nested match: indent, slot, a colon and the item's
        /// Success. Each level adds one space, so a child prints with " " and a grandchild with "
        /// ". Recursion stops at slots whose NextLogMatchings is null or empty.
        /// </summary>
        private void PrintSlotNode(StringBuilder sb, KeyValuePair<SLOTNode, MatchingLogItem> currentNode, string indent)
        {
            if (currentNode.Key != null && currentNode.Key.NextLogMatchings != null && currentNode.Key.NextLogMatchings.Count > 0)
            {
                foreach (var nextNode in currentNode.Key.NextLogMatchings)
                {
                    sb.AppendLine(string.Format("{0}{1}: {2}", indent, nextNode.Key.ToString(), nextNode.Value.Success));
                    this.PrintSlotNode(sb, nextNode, indent + " ");
                }
            }
        }

        /// <summary>
        /// Picks one restriction that describes what the slot expects, in this order:
        /// PatternRestriction, then the RSHP type (only when VerbMustHaveRSHP_Type is set), term
        /// tag, semantic, term and name. Returns an empty string for a null slot or when none is
        /// set.
        /// </summary>
        private string GetExpectedRestrictionFromSlotAsString(Pattern_SLOT patternSlot)
        {
            var result = string.Empty;

            if (patternSlot != null)
            {
                if (patternSlot.PatternRestriction != null)
                {
                    result = patternSlot.PatternRestriction.DescriptionFormat;
                }
                else if (patternSlot.TermTagRestriction != null && patternSlot.SemanticRestriction != null)
                {
                    //conflict -> both are set
                }
                else
                {
                    // With VerbMustHaveRSHP_Type set but no RSHP_TypeRestriction, the chain falls
                    // through to the term tag.
                    if (patternSlot.VerbMustHaveRSHP_Type && patternSlot.RSHP_TypeRestriction != null)
                    {
                        result = patternSlot.RSHP_TypeRestriction.NameFormat;
                    }
                    else if (patternSlot.TermTagRestriction != null)
                    {
                        result = patternSlot.TermTagRestriction.DescriptionFormat;
                    }
                    else if (patternSlot.SemanticRestriction != null)
                    {
                        result = patternSlot.SemanticRestriction.NameFormat;
                    }
                    else if (patternSlot.TermRestriction != null)
                    {
                        result = patternSlot.TermRestriction.NormalizedNameFormat;
                    }
                    else if (patternSlot.NameRestriction != null)
                    {
                        result = patternSlot.NameRestriction;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Lists the keys of the slot's ExcludedTerms separated by ", ", or returns an empty string
        /// for a null slot or null ExcludedTerms.
        /// </summary>
        private string GetExcludedTermsAsString(Pattern_SLOT patternSlot)
        {
            var result = string.Empty;

            if (patternSlot != null && patternSlot.ExcludedTerms != null)
            {
                result = patternSlot.ExcludedTerms.Keys.ConcatElementsWithSeparator(
                    ", ",
                    PatternsTree.cMaxAcceptedLevelsOfSubPatterns);
            }

            return result;
        }

        /// <summary>
        /// Lists the Substitute_Rule names of the slot's Tag_Rules separated by ", ", or returns an
        /// empty string for a null slot or when there are no rules.
        /// </summary>
        private string GetNormalizationRulesAsString(Pattern_SLOT patternSlot)
        {
            var result = string.Empty;

            if (patternSlot != null && patternSlot.Tag_Rules != null && patternSlot.Tag_Rules.Count > 0)
            {
                result = patternSlot.Tag_Rules.Select(t => t.Substitute_Rule.Name).ToList().ConcatElementsWithSeparator(", ", cMaxAcceptedLevelsOfSubPatterns);
            }

            return result;
        }
    }
}
