using System;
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
        /// order, comments, import date) and the library's knowledge (TakeKnowledgeFrom). What this engine already holds
        /// under the same name is kept and reused; what comes new carries the library's code and is the library's. The count of terms taken comes back in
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
        /// terms, the patterns (whole) and their groups, the tokenization and tagging rules, affixes and RBS rules into
        /// this engine (matched by name; new word types and semantics get LibId, and what is new is the library's with
        /// that code; a pattern this engine holds is kept as it is); the correspondence, when given, gets what each word
        /// type and semantic became. Returns the number of terms taken.
        /// </summary>
        private int TakeKnowledgeFrom(CAKEEngine Source, int LibId, NotOntologySourceAndTargetCorrespondence Correspondence = null)
        {
            EngineCopy copy = new EngineCopy(this, Correspondence, LibId, true);
            foreach (Term_Tag tag in Source.Term_Tags.Values.OrderBy(TagDepth))
            {
                copy.Tag(tag);
            }
            foreach (SemanticItem item in Source.Semantics.Values.OrderBy(SemanticDepth))
            {
                copy.Semantic(item);
            }
            foreach (Term term in Source.Terms.Values)
            {
                copy.TermOf(term);
            }
            foreach (Tuple<Term, Term, SemanticItem> relation in Source.TermRelations)
            {
                copy.Relation(relation);
            }

            if (Semantics_GeneralizationSpecialization == null && Source.Semantics_GeneralizationSpecialization != null)
            {
                Semantics_GeneralizationSpecialization = copy.Semantic(Source.Semantics_GeneralizationSpecialization);
            }
            foreach (RSHP rshp in Source.DomainArtifact.RSHPs.Where(r => r.State != CAKEElementState.Deleted && r.State != CAKEElementState.REMOVED))
            {
                copy.DomainRSHP(rshp);
            }

            foreach (Pattern pattern in Source.Patterns.Values)
            {
                copy.PatternOf(pattern);
            }
            foreach (Pattern_Group group in Source.Pattern_Groups.Values)
            {
                copy.GroupOf(group, true);
            }
            foreach (CAKEElement element in Source.Abcs.Values.Cast<CAKEElement>().Concat(Source.ClarifierRules.Values).Concat(Source.Affixes.Values).Concat(Source.RBS_Rules.Values))
            {
                copy.ElementOf(element);
            }
            return copy.TermsAdded;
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
