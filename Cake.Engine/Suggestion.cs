using System;
using Cake.Engine.Enums;

namespace Cake.Engine
{
    /// <summary>
    /// A suggestion is an element of the engine: its kind, what it asks for its term, the suggested pattern or
    /// special-sentence type, the author's description, and the reviewer's status and answer.
    /// </summary>
    public partial class Suggestion : CAKEElement
    {
        public Suggestion()
        {
        }

        /// <summary>
        /// A new suggestion, held by the engine under a new code: its terms and relationship, its author and date,
        /// what it asks, the reviewer's status and answer, its kind (a byte of SuggestionType), the suggested
        /// pattern and special-sentence type. Nothing reads whether a suggestion is closed (its status says it), so
        /// close is not kept.
        /// </summary>
        public Suggestion(CAKEEngine Engine, Term Term1, SemanticItem RelationshipType, Term Term2, User Author, DateTime CreationDate,
            SuggestionAction SuggestedAction, string Description, SuggestionStatus Status, string Answer, DateTime AnswerDate, bool close,
            byte Type, string PatternSuggestion, int WorkProductID, string RelationshipRole)
            : base(Engine, Engine.NextSuggestionCode())
        {
            this.Term1 = Term1;
            this.RelationshipType = RelationshipType;
            this.Term2 = Term2;
            this.Author = Author;
            this.CreationDate = CreationDate;
            this.SuggestedAction = SuggestedAction;
            this.Description = Description;
            this.Status = Status;
            this.Answer = Answer;
            this.AnswerDate = AnswerDate;
            this.Type = Type;
            this.PatternSuggestion = PatternSuggestion;
            this.WorkProductID = WorkProductID;
            this.RelationshipRole = RelationshipRole;
            Engine.Suggestions.Add(InternalCode, this);
        }

        /// <summary>
        /// The name of the suggestion's term (its first term); empty when it has none.
        /// </summary>
        public string MyTermName
        {
            get { return Term1 == null ? string.Empty : Term1.NormalizedNameFormat; }
        }

        /// <summary>
        /// Stores the suggestion in its engine under its code, as changed (the engine holds its elements in memory,
        /// so this is the suggestion's save). Without Commit nothing is stored.
        /// </summary>
        public void Save(bool Commit)
        {
            if (Commit && Engine != null)
            {
                if (State != CAKEElementState.NEW)
                {
                    State = CAKEElementState.Modified;
                }
                Engine.Suggestions[InternalCode] = this;
            }
        }

        /// <summary>
        /// The suggestion's kind, as a byte of SuggestionType.
        /// </summary>
        public byte Type { get; set; }

        public SuggestionAction SuggestedAction { get; set; }

        public SuggestionStatus Status { get; set; }

        public string Description { get; set; }

        public string Answer { get; set; }

        public DateTime AnswerDate { get; set; }

        public User Author { get; set; }

        public DateTime CreationDate { get; set; }

        /// <summary>
        /// The pattern text a pattern suggestion proposes.
        /// </summary>
        public string PatternSuggestion { get; set; }

        /// <summary>
        /// The special-sentence type a special-sentence suggestion is for.
        /// </summary>
        public int WorkProductID { get; set; }
    }
}
