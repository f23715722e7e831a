using System;
using System.Collections.Generic;
using System.Linq;

namespace Cake.Engine
{
    public partial class CAKEEngine
    {
        /// <summary>
        /// Copies the whole engine into the target as the library import does (what the target already holds under
        /// the same name is kept), then its stored configurations; the correspondence gets what each of the
        /// source's word types, semantics and configurations became in the target. Whether the target was cleared and
        /// whether it is an ontology change nothing in this copy.
        /// </summary>
        public bool CopyTo_CompleteV18(CAKEEngine Target, bool DatabaseCleared, bool NotOntology, ref NotOntologySourceAndTargetCorrespondence Correspondence)
        {
            if (Target == null)
            {
                return false;
            }
            Target.ClearCopyToVerbose();
            ProcessStarted?.Invoke(this, "Copying", Terms.Count);
            Target.TakeKnowledgeFrom(this, 0, Correspondence);
            EngineCopy copy = new EngineCopy(Target, Correspondence);
            foreach (AI ai in AIs.Values.Where(a => a.Type == Enums.ConfigurationType.Indexer || a.Type == Enums.ConfigurationType.Retrieval))
            {
                copy.Configuration(ai);
            }
            ProcessFinished?.Invoke(this, EventArgs.Empty);
            return true;
        }

        /// <summary>
        /// Copies the picked entities into the target, keeping what it holds: the word types and semantics picked,
        /// the terms picked and, as asked, those of the picked word types, clusters and relationship types, the
        /// relations between the terms copied, the patterns picked (with what their slots name) and the stored
        /// configurations picked.
        /// </summary>
        public bool CopyEntities(ref CAKEEngine Target, CopyEntitiesMode Mode, ThingsToCopy Things, ref NotOntologySourceAndTargetCorrespondence Correspondence)
        {
            if (Target == null || Things == null)
            {
                return false;
            }
            Target.ClearCopyToVerbose();
            EngineCopy copy = new EngineCopy(Target, Correspondence);
            Things.Term_Tags.ForEach(t => copy.Tag(t));
            List<SemanticItem> semantics = Things.Clusters.Concat(Things.ClassificationClusters).Concat(Things.RelationshipTypes).ToList();
            semantics.ForEach(s => copy.Semantic(s));

            HashSet<Term> terms = new HashSet<Term>(Things.Terms);
            if (Things.IncludedTermsFromTermTags)
            {
                terms.UnionWith(Terms.Values.Where(t => Things.Term_Tags.Contains(t.Kind)));
            }
            if (Things.IncludedTermsFromClusters)
            {
                terms.UnionWith(Terms.Values.Where(t => t.Clusters != null && t.Clusters.Any(semantics.Contains)));
            }
            if (Things.IncludedTermsFromRelationshipTypes)
            {
                foreach (Tuple<Term, Term, SemanticItem> relation in TermRelations.Where(r => Things.RelationshipTypes.Contains(r.Item3)))
                {
                    terms.Add(relation.Item1);
                    terms.Add(relation.Item2);
                }
            }
            ProcessStarted?.Invoke(this, "Copying", terms.Count);
            foreach (Term term in terms)
            {
                copy.TermOf(term);
                ProcessNextItem?.Invoke(this, EventArgs.Empty);
            }
            foreach (Tuple<Term, Term, SemanticItem> relation in TermRelations.Where(r => terms.Contains(r.Item1) && terms.Contains(r.Item2)
                && (Things.IncludedSynonymAndAssociationRelationships || Things.RelationshipTypes.Contains(r.Item3))))
            {
                copy.Relation(relation);
            }
            Things.Patterns.ForEach(p => copy.PatternOf(p));
            Things.IndexingConfigurations.Concat(Things.RetrievalConfigurations).ToList().ForEach(a => copy.Configuration(a));
            ProcessFinished?.Invoke(this, EventArgs.Empty);
            return true;
        }

        /// <summary>
        /// One copy into a target engine: what each source element became there (found by name, else added; new word
        /// types and semantics carry the copy's library code). A library take (TakeKnowledgeFrom) keeps every pattern
        /// the target holds as it is; otherwise a pattern without slots is filled and reported.
        /// </summary>
        private class EngineCopy
        {
            private readonly CAKEEngine target;
            private readonly NotOntologySourceAndTargetCorrespondence correspondence;
            private readonly int libId;
            private readonly bool keepsPatterns;
            private readonly Dictionary<Term_Tag, Term_Tag> tags = new Dictionary<Term_Tag, Term_Tag>();
            private readonly Dictionary<SemanticItem, SemanticItem> semantics = new Dictionary<SemanticItem, SemanticItem>();
            private readonly Dictionary<Term, Term> terms = new Dictionary<Term, Term>();
            private readonly Dictionary<Pattern, Pattern> patterns = new Dictionary<Pattern, Pattern>();

            public EngineCopy(CAKEEngine Target, NotOntologySourceAndTargetCorrespondence Correspondence, int LibId = 0, bool KeepsPatterns = false)
            {
                target = Target;
                correspondence = Correspondence ?? new NotOntologySourceAndTargetCorrespondence();
                libId = LibId;
                keepsPatterns = KeepsPatterns;
            }

            /// <summary>
            /// The number of terms the copy added to the target.
            /// </summary>
            public int TermsAdded { get; private set; }

            public Term_Tag Tag(Term_Tag Tag)
            {
                if (Tag == null)
                {
                    return null;
                }
                Term_Tag copied;
                if (!tags.TryGetValue(Tag, out copied))
                {
                    Term_Tag parent = this.Tag(Tag.Parent);
                    copied = target.Term_Tags.Values.FirstOrDefault(t => t.Parent == parent && string.Equals(t.Description, Tag.Description, StringComparison.OrdinalIgnoreCase));
                    if (copied == null)
                    {
                        copied = target.AddTerm_Tag(Tag.Description, parent, Tag.JC);
                        copied.IsVerb = Tag.IsVerb;
                        copied.IsNumber = Tag.IsNumber;
                        copied.LibId = libId;
                    }
                    tags[Tag] = copied;
                    correspondence.TermTagsCorrespondence[Tag.InternalCode] = copied.InternalCode;
                }
                return copied;
            }

            public SemanticItem Semantic(SemanticItem Item)
            {
                if (Item == null)
                {
                    return null;
                }
                SemanticItem copied;
                if (!semantics.TryGetValue(Item, out copied))
                {
                    copied = target.Semantics.Values.FirstOrDefault(s => string.Equals(s.Name, Item.Name, StringComparison.OrdinalIgnoreCase));
                    if (copied == null)
                    {
                        copied = target.AddSemanticItem(Item.Name, Semantic(Item.Parent));
                        copied.IsSymmetrical = Item.IsSymmetrical;
                        copied.LibId = libId;
                    }
                    semantics[Item] = copied;
                    correspondence.SemanticsCorrespondence[Item.InternalCode] = copied.InternalCode;
                }
                return copied;
            }

            /// <summary>
            /// The term in the target (with its word type, and its clusters the copy takes).
            /// </summary>
            public Term TermOf(Term Term)
            {
                if (Term == null)
                {
                    return null;
                }
                Term copied;
                if (!terms.TryGetValue(Term, out copied))
                {
                    Term_Tag kind = Tag(Term.Kind);
                    copied = target.Terms.Values.FirstOrDefault(t => t.Kind == kind && string.Equals(t.Name, Term.Name, StringComparison.OrdinalIgnoreCase));
                    if (copied == null)
                    {
                        copied = target.AddTerm(Term.Name, kind);
                        target.VerboseOfCopyToProcess.Add("Term: " + Term.Name);
                        TermsAdded++;
                    }
                    foreach (SemanticItem cluster in (Term.Clusters ?? new HashSet<SemanticItem>()).Where(semantics.ContainsKey))
                    {
                        copied.AddCluster(semantics[cluster]);
                    }
                    terms[Term] = copied;
                }
                return copied;
            }

            /// <summary>
            /// The relation between the terms the source's ones became, added to the target when it lacks it.
            /// </summary>
            public void Relation(Tuple<Term, Term, SemanticItem> Relation)
            {
                Term ascendant = TermOf(Relation.Item1);
                Term descendant = TermOf(Relation.Item2);
                SemanticItem type = Semantic(Relation.Item3);
                if (!target.TermRelations.Any(r => r.Item1 == ascendant && r.Item2 == descendant && r.Item3 == type))
                {
                    target.AddTermRelation(ascendant, descendant, type);
                }
            }

            /// <summary>
            /// The pattern in the target; a new one gets the source's slots with what they name copied.
            /// </summary>
            public Pattern PatternOf(Pattern Pattern)
            {
                if (Pattern == null)
                {
                    return null;
                }
                Pattern copied;
                if (patterns.TryGetValue(Pattern, out copied))
                {
                    return copied;
                }
                copied = target.Patterns.Values.FirstOrDefault(p => string.Equals(p.Description, Pattern.Description, StringComparison.OrdinalIgnoreCase));
                bool kept = copied != null && (keepsPatterns || copied.Pattern_SLOTs.Count > 0);
                patterns[Pattern] = copied ?? (copied = target.AddPattern(Pattern.Description));
                if (kept)
                {
                    return copied;
                }
                copied.Indexable = Pattern.Indexable;
                copied.Rule_Weight = Pattern.Rule_Weight;
                copied.Summary = Pattern.Summary;
                copied.Enabled = Pattern.Enabled;
                if (!keepsPatterns)
                {
                    target.VerboseOfCopyToProcess.Add("Pattern: " + Pattern.Description);
                }
                foreach (Pattern_SLOT slot in Pattern.Pattern_SLOTs)
                {
                    Pattern_SLOT slotCopy = copied.AddSLOT(new Pattern_SLOT(target, target.NextCode()));
                    slotCopy.Weight = slot.Weight;
                    slotCopy.Optional_SLOT = slot.Optional_SLOT;
                    slotCopy.Wildcard = slot.Wildcard;
                    slotCopy.NameRestriction = slot.NameRestriction;
                    slotCopy.TermRestriction = TermOf(slot.TermRestriction);
                    slotCopy.TermTagRestriction = Tag(slot.TermTagRestriction);
                    slotCopy.SemanticRestriction = Semantic(slot.SemanticRestriction);
                    slotCopy.RSHP_TypeRestriction = Semantic(slot.RSHP_TypeRestriction);
                    slotCopy.PatternRestriction = PatternOf(slot.PatternRestriction);
                }
                return copied;
            }

            /// <summary>
            /// A stored configuration copied as a new one of the target, with the same name, type and values.
            /// </summary>
            public AI Configuration(AI Configuration)
            {
                AI copied = target.AddAI(Configuration.Name, Configuration.Type);
                foreach (KeyValuePair<string, string> parameter in Configuration.Parameters)
                {
                    copied.Parameters[parameter.Key] = parameter.Value;
                }
                correspondence.AIsCorrespondence[Configuration.InternalCode] = copied;
                return copied;
            }
        }
    }
}
