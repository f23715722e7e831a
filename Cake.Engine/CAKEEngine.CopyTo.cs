using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Cake.Engine.Enums;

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
        /// relations between the terms copied, the patterns picked (whole, with what they name), the pattern groups
        /// picked and, with the association asked, the groups of the patterns copied holding them; the tokenization,
        /// normalization rules, affixes, bigrams, artifact types, the views' relationships, the suggestions and the
        /// stored configurations picked, and the RBS rules when asked.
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
            Things.PatternGroups.Concat(Things.DisambiguationRules).ToList().ForEach(g => copy.GroupOf(g, Things.IncludedAssociationBetweenPatternsAndPatternsGroups));
            if (Things.IncludedAssociationBetweenPatternsAndPatternsGroups)
            {
                Pattern_Groups.Values.Where(g => g.AllPatterns().Keys.Any(Things.Patterns.Contains)).ToList().ForEach(g => copy.GroupOf(g, true));
            }
            Things.TokenizationRules.ForEach(r => copy.ElementOf(r));
            Things.NormalizationRules.ForEach(r => copy.ElementOf(r));
            Things.Affixes.ForEach(a => copy.ElementOf(a));
            Things.Bigrams.ForEach(b => copy.ElementOf(b));
            Things.ArtifactTypes.ForEach(t => copy.ElementOf(t));
            if (Things.CopyRBSRules)
            {
                RBS_Rules.Values.ToList().ForEach(r => copy.ElementOf(r));
            }
            Things.OrganizationalViewRSHPs.Concat(Things.PBSViewRSHPs).Concat(Things.HumanAssymetricalSemanticViewRSHPs).ToList().ForEach(copy.DomainRSHP);
            Things.TermSuggestions.Concat(Things.RSHPSuggestions).Concat(Things.PatternSuggestions).ToList().ForEach(suggestion => copy.ElementOf(suggestion));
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
            private readonly Dictionary<CAKEElement, CAKEElement> others = new Dictionary<CAKEElement, CAKEElement>();
            private readonly Library library;

            public EngineCopy(CAKEEngine Target, NotOntologySourceAndTargetCorrespondence Correspondence, int LibId = 0, bool KeepsPatterns = false)
            {
                target = Target;
                correspondence = Correspondence ?? new NotOntologySourceAndTargetCorrespondence();
                libId = LibId;
                keepsPatterns = KeepsPatterns;
                Target.Libraries.TryGetValue(LibId, out library);
            }

            /// <summary>
            /// An element the copy added: it is the library's the copy takes (when it takes one).
            /// </summary>
            private T Added<T>(T Element) where T : CAKEElement
            {
                Element.MyLibrary = library;
                return Element;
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
                        copied = Added(target.AddTerm_Tag(Tag.Description, parent, Tag.JC));
                        tags[Tag] = copied;
                        CopyValues(Tag, copied, null);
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
                        copied = Added(target.AddSemanticItem(Item.Name, Semantic(Item.Parent)));
                        semantics[Item] = copied;
                        CopyValues(Item, copied, null);
                        copied.LibId = libId;
                    }
                    semantics[Item] = copied;
                    correspondence.SemanticsCorrespondence[Item.InternalCode] = copied.InternalCode;
                }
                return copied;
            }

            /// <summary>
            /// The term in the target (a new one with the source's values, its word type, and its clusters the copy takes).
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
                        copied = Added(target.AddTerm(Term.Name, kind));
                        terms[Term] = copied;
                        CopyValues(Term, copied, null);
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
            /// The pattern in the target; a new one gets the source's values, slots, relationships, metaproperties,
            /// formalization and examples, with what they name copied.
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
                patterns[Pattern] = copied ?? (copied = Added(target.AddPattern(Pattern.Description)));
                if (kept)
                {
                    return copied;
                }
                if (!keepsPatterns)
                {
                    target.VerboseOfCopyToProcess.Add("Pattern: " + Pattern.Description);
                }
                copied.ClearStoredParts();
                foreach (Pattern_SLOT slot in Pattern.Pattern_SLOTs)
                {
                    copied.Pattern_SLOTs.Add(Added(new Pattern_SLOT(target, target.NextCode())));
                }
                CopyValues(Pattern, copied, Pattern);
                for (int i = 0; i < Pattern.Pattern_SLOTs.Count; i++)
                {
                    CopyValues(Pattern.Pattern_SLOTs[i], copied.Pattern_SLOTs[i], Pattern);
                }
                foreach (List<Pattern_SLOT_RSHP_Info> sides in Pattern.RSHPsToGenerate())
                {
                    copied.AddRSHPToGenerate(sides.Select(side => CopyValues(side, new Pattern_SLOT_RSHP_Info(), Pattern)).ToList());
                }
                foreach (Pattern_METAPROPERTY_Info meta in Pattern.METAPROPERTIES(false))
                {
                    Pattern_METAPROPERTY_Info metaCopy = CopyValues(meta, new Pattern_METAPROPERTY_Info(), Pattern);
                    metaCopy.VALUE_As_Pattern_SLOT_List = meta.VALUE_As_Pattern_SLOT_List?.Select(s => new Pattern_SLOT_AndPosition((Pattern_SLOT)Copied(s.SLOT, Pattern), s.Position)).ToList();
                    copied.AddMETAPROPERTY(metaCopy);
                }
                copied.Pattern_Examples.AddRange(Pattern.Pattern_Examples.Select(e => new Pattern_Example(e.TextualExample)));
                return copied;
            }

            /// <summary>
            /// The group in the target (found by name, else added); with its patterns, the ones of the source's group the
            /// copy took are put in it with their weights.
            /// </summary>
            public Pattern_Group GroupOf(Pattern_Group Group, bool WithPatterns)
            {
                Pattern_Group copied = target.Pattern_Groups.Values.FirstOrDefault(g => string.Equals(g.Name, Group.Name, StringComparison.OrdinalIgnoreCase));
                if (copied == null)
                {
                    copied = Added(new Pattern_Group(target, target.NextCode(), Group.Name));
                    target.Pattern_Groups.Add(copied.InternalCode, copied);
                }
                if (WithPatterns)
                {
                    foreach (KeyValuePair<Pattern, int> pattern in Group.AllPatterns().Where(p => patterns.ContainsKey(p.Key)))
                    {
                        copied.AddPattern(patterns[pattern.Key], pattern.Value);
                    }
                }
                return copied;
            }

            /// <summary>
            /// The tokenization, tagging (clarifier) or stemming rule, affix, bigram, artifact type or RBS rule in the
            /// target: one it holds alike (same name, or same parts) is kept, else a new one takes the source's values;
            /// a formalization or suggestion is always a new one.
            /// </summary>
            public T ElementOf<T>(T Element) where T : CAKEElement
            {
                if (Element == null)
                {
                    return null;
                }
                CAKEElement copied;
                if (others.TryGetValue(Element, out copied))
                {
                    return (T)copied;
                }
                Func<CAKEElement> make;
                switch ((CAKEElement)Element)
                {
                    case Abc abc:
                        copied = target.Abcs.Values.FirstOrDefault(a => a.A == abc.A && a.B == abc.B && a.C == abc.C && a.RegularExpression == abc.RegularExpression);
                        make = () => target.AddAbc(abc.A, abc.B, abc.C, abc.RegularExpression, abc.Description);
                        break;
                    case ClarifierRule rule:
                        copied = target.ClarifierRules.Values.FirstOrDefault(r => string.Equals(r.Name, rule.Name, StringComparison.OrdinalIgnoreCase));
                        make = () => target.AddClarifierRule(rule.Name);
                        break;
                    case Rule rule:
                        copied = target.StemmingRules.Values.FirstOrDefault(r => string.Equals(r.Name, rule.Name, StringComparison.OrdinalIgnoreCase));
                        make = () => target.AddStemmingRule(rule.Name);
                        break;
                    case Affix affix:
                        copied = target.Affixes.Values.FirstOrDefault(a => a.Item == affix.Item && a.Language?.JC == affix.Language?.JC);
                        make = () => target.AddAffix(affix.Item, affix.Type);
                        break;
                    case BigramStatistics bigram:
                        copied = target.BigramsStatistics.Values.FirstOrDefault(b => b.FirstTermTag == Tag(bigram.FirstTermTag) && b.SecondTermTag == Tag(bigram.SecondTermTag)
                            && b.Language?.JC == bigram.Language?.JC);
                        make = () => target.AddBigramStatistics(null, null, null);
                        break;
                    case ArtifactType type:
                        copied = target.ArtifactTypes.Values.FirstOrDefault(t => string.Equals(t.Name, type.Name, StringComparison.OrdinalIgnoreCase));
                        make = () =>
                        {
                            ArtifactType made = new ArtifactType(target, target.NextCode(), type.Name);
                            target.ArtifactTypes.Add(made.InternalCode, made);
                            return made;
                        };
                        break;
                    case RBS_Rule rule:
                        copied = target.RBS_Rules.Values.FirstOrDefault(r => string.Equals(r.Name, rule.Name, StringComparison.OrdinalIgnoreCase));
                        make = () => target.AddRBS_Rule(rule.Name, rule.Type);
                        break;
                    case Suggestion suggestion:
                        copied = null;
                        make = () => new Suggestion(target, null, null, null, null, suggestion.CreationDate, suggestion.SuggestedAction, suggestion.Description,
                            suggestion.Status, suggestion.Answer, suggestion.AnswerDate, false, suggestion.Type, suggestion.PatternSuggestion, suggestion.WorkProductID,
                            suggestion.RelationshipRole);
                        break;
                    case Formalization formalization:
                        copied = null;
                        make = () =>
                        {
                            Formalization made = new Formalization(target, target.NextCode(), formalization.Reflexion_Assembly, formalization.Reflexion_Class, formalization.Reflexion_Method);
                            target.Formalizations.Add(made.InternalCode, made);
                            return made;
                        };
                        break;
                    default:
                        return null;
                }
                if (copied != null)
                {
                    others[Element] = copied;
                    return (T)copied;
                }
                others[Element] = copied = Added(make());
                CopyValues(Element, copied, (Element as Formalization)?.Pattern);
                if (Element is ClarifierRule clarifierRule)
                {
                    foreach (ClarifierRule_BIT bit in clarifierRule.Bits)
                    {
                        ClarifierRule_BIT bitCopy = CopyValues(bit, Added(target.AddClarifierRule_BIT((ClarifierRule)copied)), null);
                        bit.SubsRules.ForEach(subsRule => target.AddClarifier_Rules_BIT_Subs_Rule(bitCopy, ElementOf(subsRule.Substitute_Rule)));
                    }
                }
                return (T)copied;
            }

            /// <summary>
            /// The domain's relationship between the terms the source's sides became, added to the target when it lacks it.
            /// </summary>
            public void DomainRSHP(RSHP Rshp)
            {
                KE side1 = Rshp.KEs.FirstOrDefault(ke => ke.Concept_order == 1 && ke.Term != null);
                KE side2 = Rshp.KEs.FirstOrDefault(ke => ke.Concept_order == 2 && ke.Term != null);
                if (Rshp.Kind == null || side1 == null || side2 == null)
                {
                    return;
                }
                SemanticItem kind = Semantic(Rshp.Kind);
                Term source = TermOf(side1.Term);
                Term destination = TermOf(side2.Term);
                if (!target.DomainArtifact.RSHPs.Any(r => r.Kind == kind && r.KEs.Any(ke => ke.Concept_order == 1 && ke.Term == source) && r.KEs.Any(ke => ke.Concept_order == 2 && ke.Term == destination)))
                {
                    Added(target.AddRSHP(target.DomainArtifact, kind, source, destination));
                }
            }

            /// <summary>
            /// Gives the copy the source's value of each writable property of a plain type, and of each element it names
            /// as the copy took that element (a slot of the source's pattern: the copied pattern's slot in its place).
            /// </summary>
            private T CopyValues<T>(object Source, T Copy, Pattern SourcePattern)
            {
                foreach (PropertyInfo property in Source.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
                {
                    if (property.GetIndexParameters().Length > 0 || property.GetSetMethod(true) == null || property.GetGetMethod() == null || NotCopied.Contains(property.Name))
                    {
                        continue;
                    }
                    Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                    object value = property.GetValue(Source, null);
                    if (value != null && !(type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(DateTime) || type == typeof(decimal)))
                    {
                        if (!(value is CAKEElement) || value is Library || value is SubDomain || value is Artifact || value is KE)
                        {
                            continue;
                        }
                        value = Copied((CAKEElement)value, SourcePattern);
                    }
                    property.SetValue(Copy, value, null);
                }
                return Copy;
            }

            private static readonly HashSet<string> NotCopied = new HashSet<string>
            {
                nameof(CAKEElement.Engine), nameof(CAKEElement.InternalCode), nameof(CAKEElement.State), nameof(CAKEElement.MyLibrary),
                nameof(CAKEElement.SelectedCakeElement), nameof(CAKEElement.TooltipCheckBox), nameof(CAKEElement.BackgroundCheckBox),
                nameof(Cake.Engine.Term.NormalizedName), nameof(Cake.Engine.Term.NormalizedNameFormat)
            };

            private object Copied(CAKEElement Element, Pattern SourcePattern)
            {
                switch (Element)
                {
                    case Term term:
                        return TermOf(term);
                    case Term_Tag tag:
                        return Tag(tag);
                    case SemanticItem item:
                        return Semantic(item);
                    case Pattern pattern:
                        return PatternOf(pattern);
                    case Language language:
                        return target.LanguageFromJC(language.JC);
                    case Pattern_SLOT slot:
                        int place = SourcePattern == null ? -1 : SourcePattern.Pattern_SLOTs.IndexOf(slot);
                        return place < 0 ? null : PatternOf(SourcePattern).Pattern_SLOTs[place];
                    default:
                        return ElementOf(Element);
                }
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
