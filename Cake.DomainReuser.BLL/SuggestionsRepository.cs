using System;
using Cake.Engine;
using Cake.Engine.Enums;

namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// The engine's suggestions as the suggestion grids edit them: a suggestion's fields, its deletion and its copy.
    /// </summary>
    public class SuggestionsRepository
    {
        public SuggestionsRepository(SessionEngine engine)
        {
            Engine = engine;
        }

        public SessionEngine Engine { get; private set; }

        /// <summary>
        /// Sets the suggestion's terms, relationship, pattern, special-sentence type, description, what it asks and
        /// the reviewer's status and answer. The answer date becomes now when the status or the answer changes. False,
        /// with nothing changed, for a suggestion the engine does not hold, one loaded from a library, or when the
        /// grid edits in read-only mode.
        /// </summary>
        public bool UpdateSuggestion(Suggestion suggestion, Term term1, SemanticItem relationshipType, string relationshipRole, Term term2,
            string pattern, string answer, string description, SuggestionStatus status, SuggestionAction action, int specialSentenceId,
            bool editingInReadOnlyMode)
        {
            if (editingInReadOnlyMode || !IsEditable(suggestion))
            {
                return false;
            }
            if (suggestion.Status != status || !string.Equals(suggestion.Answer ?? string.Empty, answer ?? string.Empty))
            {
                suggestion.AnswerDate = DateTime.Now;
            }
            suggestion.Term1 = term1;
            suggestion.RelationshipType = relationshipType;
            suggestion.RelationshipRole = relationshipRole;
            suggestion.Term2 = term2;
            suggestion.PatternSuggestion = pattern;
            suggestion.Answer = answer;
            suggestion.Description = description;
            suggestion.Status = status;
            suggestion.SuggestedAction = action;
            suggestion.WorkProductID = specialSentenceId;
            SubstitutesRepository.MarkModified(suggestion);
            return true;
        }

        /// <summary>
        /// False for a suggestion the engine does not hold (or holds as deleted) and for one loaded from a library.
        /// </summary>
        public bool ValidateDeleting(Suggestion suggestion)
        {
            return IsEditable(suggestion);
        }

        /// <summary>
        /// Marks the suggestion deleted and takes it out of the engine.
        /// </summary>
        public bool DeleteSuggestion(Suggestion suggestion)
        {
            if (suggestion == null || !Engine.Suggestions.ContainsKey(suggestion.InternalCode))
            {
                return false;
            }
            suggestion.State = CAKEElementState.Deleted;
            return Engine.Suggestions.Remove(suggestion.InternalCode);
        }

        /// <summary>
        /// A new suggestion of the same kind asking the same (terms, relationship, pattern, special-sentence type,
        /// description), by the session's user, made now; it waits for review (suggested, no answer).
        /// </summary>
        public bool DuplicateSuggestion(Suggestion suggestion, ref Suggestion duplicatedSuggestion)
        {
            if (suggestion == null || suggestion.State == CAKEElementState.Deleted)
            {
                return false;
            }
            duplicatedSuggestion = new Suggestion(Engine, suggestion.Term1, suggestion.RelationshipType, suggestion.Term2, Engine.ActiveUser,
                DateTime.Now, suggestion.SuggestedAction, suggestion.Description, SuggestionStatus.Suggested, string.Empty, DateTime.MinValue,
                false, suggestion.Type, suggestion.PatternSuggestion, suggestion.WorkProductID, suggestion.RelationshipRole);
            return true;
        }

        private bool IsEditable(Suggestion suggestion)
        {
            return suggestion != null
                && suggestion.State != CAKEElementState.Deleted
                && suggestion.State != CAKEElementState.LIBRARY
                && Engine.Suggestions.ContainsKey(suggestion.InternalCode)
                && suggestion.CanChangeElement_TakingIntoAccountLibrary();
        }
    }
}
