/*
 * Tests the data store's suggestion repository and its special-sentence insert against a fresh
 * engine whose active user is reviewer. Suggest builds a term suggestion for pump authored by
 * another user. It gives the suggestion an answer of done unless its status is Suggested. Each
 * test therefore starts from a suggestion in a known state and reads the results back from
 * engine.Suggestions or engine.SpecialSentences.
 */
using System;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Engine.Enums;
using Xunit;

namespace knowledgeManager.Tests
{
    /// <summary>
    /// What the suggestions grid rests on in the data store: deleting, duplicating and answering a suggestion, and
    /// the special sentence made from one.
    /// </summary>
    public class SuggestionsRepositoryTests
    {
        /// <summary>
        /// The active user matters here: a duplicated suggestion takes this user as its author, not
        /// the original author.
        /// </summary>
        private readonly SessionEngine engine = new SessionEngine { ActiveUser = new UserInfo { Name = "reviewer" } };
        private readonly DataStore dataStore;

        public SuggestionsRepositoryTests()
        {
            dataStore = new DataStore(engine, null, null, null, DateTime.Now);
        }

        private Suggestion Suggest(SuggestionStatus status)
        {
            return new Suggestion(engine, engine.AddTerm("pump", engine.NounType), null, null, new UserInfo { Name = "author" }, DateTime.Now,
                SuggestionAction.Include, "add it", status, status == SuggestionStatus.Suggested ? null : "done", DateTime.Now, false,
                (byte)SuggestionType.Term, null, 0, null);
        }

        [Fact]
        public void ASuggestionHeldIsDeletedButNotOneFromALibraryOrOneDeletedAlready()
        {
            Suggestion held = Suggest(SuggestionStatus.Suggested), fromLibrary = Suggest(SuggestionStatus.Suggested);
            // A suggestion in LIBRARY state can't be deleted. After a deletion, the held
            // suggestion also fails validation, so deleting it twice is refused.
            fromLibrary.State = CAKEElementState.LIBRARY;
            Assert.False(dataStore.Suggestions.ValidateDeleting(fromLibrary));
            Assert.True(dataStore.Suggestions.ValidateDeleting(held));
            Assert.True(dataStore.Suggestions.DeleteSuggestion(held));
            Assert.False(engine.Suggestions.ContainsKey(held.InternalCode));
            Assert.False(dataStore.Suggestions.ValidateDeleting(held));
        }

        [Fact]
        public void ADuplicateAsksTheSameAgainByTheSessionsUserAndWaitsForReview()
        {
            Suggestion rejected = Suggest(SuggestionStatus.Rejected), copy = null;
            // The copy gets its own code, is registered in engine.Suggestions and keeps Term1 and
            // the type. It is authored by the active user, goes back to Suggested and carries no
            // answer, even though the source was Rejected with one.
            Assert.True(dataStore.Suggestions.DuplicateSuggestion(rejected, ref copy));
            Assert.NotEqual(rejected.InternalCode, copy.InternalCode);
            Assert.Same(copy, engine.Suggestions[copy.InternalCode]);
            Assert.Same(rejected.Term1, copy.Term1);
            Assert.Equal(rejected.Type, copy.Type);
            Assert.Equal("reviewer", copy.Author.Name);
            Assert.Equal(SuggestionStatus.Suggested, copy.Status);
            Assert.True(string.IsNullOrEmpty(copy.Answer));
        }

        [Fact]
        public void AnAnswerIsDatedWhenGivenAndNothingChangesInReadOnlyMode()
        {
            Suggestion suggestion = Suggest(SuggestionStatus.Suggested);
            suggestion.AnswerDate = DateTime.MinValue;
            // With the last argument true, the update returns false and leaves the status
            // untouched. With false, it applies Rejected and stamps AnswerDate, which was set to
            // MinValue first so the change can be seen.
            Assert.False(dataStore.Suggestions.UpdateSuggestion(suggestion, suggestion.Term1, null, null, null, null, "no", "add it",
                SuggestionStatus.Rejected, SuggestionAction.Include, 0, true));
            Assert.Equal(SuggestionStatus.Suggested, suggestion.Status);
            Assert.True(dataStore.Suggestions.UpdateSuggestion(suggestion, suggestion.Term1, null, null, null, null, "no", "add it",
                SuggestionStatus.Rejected, SuggestionAction.Include, 0, false));
            Assert.Equal(SuggestionStatus.Rejected, suggestion.Status);
            Assert.NotEqual(DateTime.MinValue, suggestion.AnswerDate);
        }

        [Fact]
        public void ASpecialSentenceIsKeptOnceUnderItsType()
        {
            // Within one type, sentences are trimmed and compared ignoring case: the second insert
            // into type 3 is refused, while type 4 accepts the same text. The stored type-3
            // sentence keeps no surrounding spaces.
            Assert.True(dataStore.SpecialSentencesRepository.InsertSpecialSentence(" The pump shall stop. ", 3, false, false));
            Assert.False(dataStore.SpecialSentencesRepository.InsertSpecialSentence("the pump shall stop.", 3, true, false));
            Assert.True(dataStore.SpecialSentencesRepository.InsertSpecialSentence("The pump shall stop.", 4, false, false));
            Assert.Contains(engine.SpecialSentences.Values, sentence => sentence.TypeId == 3 && sentence.Sentence == "The pump shall stop.");
        }
    }
}
