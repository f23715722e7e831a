using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Cake.Engine.Enums;

namespace Cake.Engine
{
    public partial class CAKEEngine
    {
        /// <summary>
        /// The engine is a knowledge library (one opened from a library file to be imported or generated).
        /// </summary>
        public bool IsLibEngine { get; set; }

        /// <summary>
        /// The definition of the library this engine is; null until one is created or set.
        /// </summary>
        public LibDef LibraryDefinition { get; internal set; }

        /// <summary>
        /// The engine's library definition. When it has none, one is made only if asked (named after the engine's
        /// database, version 1, a context library) and kept as the engine's, in a stored configuration (AI) of its own.
        /// </summary>
        public LibDef GetLibraryDefinitionAIOrCreateItIfDoesNotExist(bool CreateIfDoesNotExist)
        {
            if (LibraryDefinition == null && CreateIfDoesNotExist)
            {
                string uri = string.IsNullOrWhiteSpace(DBSource) ? string.Empty : Path.GetFileNameWithoutExtension(DBSource);
                AI definitionAI = AddAI(uri, ConfigurationType.LibraryDefinition);
                definitionAI.Engine = this;
                new LibDef(definitionAI.InternalCode, uri, string.Empty, 1, LibType.Context).Save(this);
            }
            return LibraryDefinition;
        }

        /// <summary>
        /// The stored configuration with that code (the library definition's, for one); null when there is none.
        /// </summary>
        public AI AIFromCode(int Code)
        {
            AI ai;
            return Code >= byte.MinValue && Code <= byte.MaxValue && AIs.TryGetValue((byte)Code, out ai) ? ai : null;
        }

        /// <summary>
        /// Names this engine as the library it is being made into: its definition gets the description, type, name
        /// and version given (created if the engine had none).
        /// </summary>
        public bool SetThisLibraryDefinition(string Description, LibType Type, string Uri, double Version)
        {
            LibDef definition = GetLibraryDefinitionAIOrCreateItIfDoesNotExist(true);
            definition.Description = Description;
            definition.Type = Type;
            definition.Uri = Uri;
            definition.Version = Version;
            definition.Save(this);
            return true;
        }

        /// <summary>
        /// Imports a knowledge library into this engine: a new library entry (name, type, description, version,
        /// order, comments, import date) and the library's word types, semantics, terms with their clusters and
        /// relations, the domain's relationships between terms, and patterns with their slots. What this engine already holds under the same name is kept and
        /// reused; what comes new carries the library's code. The count of terms taken comes back in
        /// ProcessedItems. The flags the callers pass for where the library comes from and for reporting don't
        /// change the import.
        /// </summary>
        public bool ImportLibrary(CAKEEngine LibraryEngine, bool FromLibraryFile, LibType Type, string Uri, string Description, double Version,
            int Order, string Comments, bool IsQualityCertificate, out int ProcessedItems, out string Error, out Stopwatch Timer, bool Verbose)
        {
            ProcessedItems = 0;
            Error = string.Empty;
            Timer = Stopwatch.StartNew();
            ClearCopyToVerbose();
            if (LibraryEngine == null)
            {
                Error = "No library to import.";
                Timer.Stop();
                return false;
            }

            Library library = AddLibrary(Uri);
            library.Type = Type;
            library.Description = Description;
            library.Version = Version;
            library.RunOrder = Order;
            library.Comments = Comments;
            library.ImportedOn = DateTime.Now;

            ProcessedItems = TakeKnowledgeFrom(LibraryEngine, library.InternalCode);
            Timer.Stop();
            return true;
        }

        /// <summary>
        /// Takes the source engine's word types, semantics, terms, term relations, the domain's relationships between
        /// terms and the patterns into this engine
        /// (matched by name; new ones get LibId). Returns the number of terms taken.
        /// </summary>
        private int TakeKnowledgeFrom(CAKEEngine Source, int LibId)
        {
            Dictionary<Term_Tag, Term_Tag> tags = new Dictionary<Term_Tag, Term_Tag>();
            foreach (Term_Tag tag in Source.Term_Tags.Values.OrderBy(TagDepth))
            {
                Term_Tag parent = tag.Parent != null && tags.ContainsKey(tag.Parent) ? tags[tag.Parent] : null;
                Term_Tag target = Term_Tags.Values.FirstOrDefault(t => t.Parent == parent && string.Equals(t.Description, tag.Description, StringComparison.OrdinalIgnoreCase));
                if (target == null)
                {
                    target = AddTerm_Tag(tag.Description, parent, tag.JC);
                    target.IsVerb = tag.IsVerb;
                    target.IsNumber = tag.IsNumber;
                    target.LibId = LibId;
                }
                tags[tag] = target;
            }

            Dictionary<SemanticItem, SemanticItem> semantics = new Dictionary<SemanticItem, SemanticItem>();
            foreach (SemanticItem item in Source.Semantics.Values.OrderBy(SemanticDepth))
            {
                SemanticItem parent = item.Parent != null && semantics.ContainsKey(item.Parent) ? semantics[item.Parent] : null;
                SemanticItem target = Semantics.Values.FirstOrDefault(s => string.Equals(s.Name, item.Name, StringComparison.OrdinalIgnoreCase));
                if (target == null)
                {
                    target = AddSemanticItem(item.Name, parent);
                    target.IsSymmetrical = item.IsSymmetrical;
                    target.LibId = LibId;
                }
                semantics[item] = target;
            }

            Dictionary<Term, Term> terms = new Dictionary<Term, Term>();
            int taken = 0;
            foreach (Term term in Source.Terms.Values)
            {
                Term_Tag kind = term.Kind != null && tags.ContainsKey(term.Kind) ? tags[term.Kind] : null;
                Term target = Terms.Values.FirstOrDefault(t => t.Kind == kind && string.Equals(t.Name, term.Name, StringComparison.OrdinalIgnoreCase));
                if (target == null)
                {
                    target = AddTerm(term.Name, kind);
                    VerboseOfCopyToProcess.Add("Term: " + term.Name);
                    taken++;
                }
                foreach (SemanticItem cluster in (term.Clusters ?? new HashSet<SemanticItem>()).Where(semantics.ContainsKey))
                {
                    target.AddCluster(semantics[cluster]);
                }
                terms[term] = target;
            }

            foreach (Tuple<Term, Term, SemanticItem> relation in Source.TermRelations)
            {
                Term ascendant = terms[relation.Item1];
                Term descendant = terms[relation.Item2];
                SemanticItem type = relation.Item3 != null ? semantics[relation.Item3] : null;
                if (!TermRelations.Any(r => r.Item1 == ascendant && r.Item2 == descendant && r.Item3 == type))
                {
                    AddTermRelation(ascendant, descendant, type);
                }
            }

            if (Semantics_GeneralizationSpecialization == null && Source.Semantics_GeneralizationSpecialization != null)
            {
                Semantics_GeneralizationSpecialization = semantics[Source.Semantics_GeneralizationSpecialization];
            }
            foreach (RSHP rshp in Source.DomainArtifact.RSHPs.Where(r => r.Kind != null && r.State != CAKEElementState.Deleted && r.State != CAKEElementState.REMOVED))
            {
                KE side1 = rshp.KEs.FirstOrDefault(ke => ke.Concept_order == 1 && ke.Term != null);
                KE side2 = rshp.KEs.FirstOrDefault(ke => ke.Concept_order == 2 && ke.Term != null);
                if (side1 == null || side2 == null)
                {
                    continue;
                }
                SemanticItem kind = semantics[rshp.Kind];
                Term source = terms[side1.Term];
                Term destination = terms[side2.Term];
                if (!DomainArtifact.RSHPs.Any(r => r.Kind == kind && r.KEs.Any(ke => ke.Concept_order == 1 && ke.Term == source) && r.KEs.Any(ke => ke.Concept_order == 2 && ke.Term == destination)))
                {
                    AddRSHP(DomainArtifact, kind, source, destination);
                }
            }

            Dictionary<Pattern, Pattern> patterns = new Dictionary<Pattern, Pattern>();
            List<Tuple<Pattern_SLOT, Pattern>> restrictions = new List<Tuple<Pattern_SLOT, Pattern>>();
            foreach (Pattern pattern in Source.Patterns.Values)
            {
                Pattern target = Patterns.Values.FirstOrDefault(p => string.Equals(p.Description, pattern.Description, StringComparison.OrdinalIgnoreCase));
                if (target == null)
                {
                    target = AddPattern(pattern.Description);
                    target.Indexable = pattern.Indexable;
                    target.Rule_Weight = pattern.Rule_Weight;
                    target.Summary = pattern.Summary;
                    target.Enabled = pattern.Enabled;
                    foreach (Pattern_SLOT slot in pattern.Pattern_SLOTs)
                    {
                        Pattern_SLOT copy = target.AddSLOT(new Pattern_SLOT(this, NextCode()));
                        copy.Weight = slot.Weight;
                        copy.Optional_SLOT = slot.Optional_SLOT;
                        copy.Wildcard = slot.Wildcard;
                        copy.NameRestriction = slot.NameRestriction;
                        copy.TermRestriction = slot.TermRestriction != null ? terms[slot.TermRestriction] : null;
                        copy.TermTagRestriction = slot.TermTagRestriction != null ? tags[slot.TermTagRestriction] : null;
                        copy.SemanticRestriction = slot.SemanticRestriction != null ? semantics[slot.SemanticRestriction] : null;
                        copy.RSHP_TypeRestriction = slot.RSHP_TypeRestriction != null ? semantics[slot.RSHP_TypeRestriction] : null;
                        if (slot.PatternRestriction != null)
                        {
                            restrictions.Add(Tuple.Create(copy, slot.PatternRestriction));
                        }
                    }
                }
                patterns[pattern] = target;
            }
            foreach (Tuple<Pattern_SLOT, Pattern> restriction in restrictions)
            {
                restriction.Item1.PatternRestriction = patterns[restriction.Item2];
            }

            return taken;
        }

        private static int TagDepth(Term_Tag Tag)
        {
            int depth = 0;
            for (Term_Tag parent = Tag.Parent; parent != null; parent = parent.Parent)
            {
                depth++;
            }
            return depth;
        }

        private static int SemanticDepth(SemanticItem Item)
        {
            int depth = 0;
            for (SemanticItem parent = Item.Parent; parent != null; parent = parent.Parent)
            {
                depth++;
            }
            return depth;
        }
    }
}
