using System;
using System.Collections.Generic;
using System.Linq;
using Cake.Engine.RmsConnections;

namespace Cake.Engine
{
    public partial class CAKEEngine
    {
        /// <summary>
        /// Adds an external connector (knowledge interface) to the repository's libraries from its URI (the serialized
        /// one-row connection table, see Library.SerializeExternalUri): named as its connection, its connection as its
        /// ExternalConnectorRow, last in the run order. False, with the reason in Error, when the URI holds no connection.
        /// </summary>
        public bool InsertNewExternalLibraryInDb(string ExternalUri, out Library ExternalConnector, out string Error)
        {
            ExternalConnector = null;
            RmsConnectionsRow row = Library.GetExternalConnectorRowFromUri(ExternalUri, out Error);
            if (row == null)
            {
                return false;
            }
            int runOrder = GetNextExternalConnectionRunOrder();
            ExternalConnector = AddLibrary(row.ConnectionName);
            ExternalConnector.External_Uri = ExternalUri;
            ExternalConnector.ExternalConnectorRow = row;
            ExternalConnector.RunOrder = runOrder;
            ExternalConnector.ImportedOn = DateTime.Now;
            FollowLibrariesInViews();
            return true;
        }

        /// <summary>
        /// Gives an external connector of this engine a new URI (its connection edited or given another container):
        /// its connection and name follow it. False when the library isn't this engine's or the URI holds no connection.
        /// </summary>
        public bool UpdateExternalLibraryUriInDb(Library ExternalConnector, string ExternalUri)
        {
            string error;
            RmsConnectionsRow row = IsOwnLibrary(ExternalConnector) ? Library.GetExternalConnectorRowFromUri(ExternalUri, out error) : null;
            if (row == null)
            {
                return false;
            }
            ExternalConnector.External_Uri = ExternalUri;
            ExternalConnector.ExternalConnectorRow = row;
            ExternalConnector.LibUri = row.ConnectionName;
            return true;
        }

        /// <summary>
        /// Sets the position of an external connector of this engine in the start-up loading order.
        /// </summary>
        public bool UpdateRunOrderInDb(Library ExternalConnector, int RunOrder)
        {
            if (!IsOwnLibrary(ExternalConnector))
            {
                return false;
            }
            ExternalConnector.RunOrder = RunOrder;
            return true;
        }

        /// <summary>
        /// The run order after the highest one the repository's libraries use (1 when none has one): the screens refuse
        /// a run order another library already has.
        /// </summary>
        public int GetNextExternalConnectionRunOrder()
        {
            return Libraries.Values.Where(library => library.RunOrder.HasValue).Select(library => library.RunOrder.Value).DefaultIfEmpty(0).Max() + 1;
        }

        /// <summary>
        /// Takes a library, quality certificate or external connector out of the repository's libraries, with the
        /// knowledge that is its (what its import brought): the terms with their relations and relationships, the
        /// patterns (out of their groups too), the word types, semantics, groups and rules. False when it isn't this
        /// engine's.
        /// </summary>
        public bool RemoveLibrary(Library Library)
        {
            if (!IsOwnLibrary(Library))
            {
                return false;
            }
            Libraries.Remove(Library.InternalCode);
            HashSet<Term> terms = new HashSet<Term>(RemoveLibraryElements(Terms, Library));
            TermRelations.RemoveAll(r => terms.Contains(r.Item1) || terms.Contains(r.Item2));
            DomainArtifact.RSHPs.RemoveAll(r => r.MyLibrary == Library || r.KEs.Any(ke => terms.Contains(ke.Term)));
            foreach (Term term in Terms.Values)
            {
                term.Parents.RemoveAll(terms.Contains);
                term.HeadTerms.RemoveAll(terms.Contains);
            }
            foreach (Pattern pattern in RemoveLibraryElements(Patterns, Library))
            {
                Pattern_Groups.Values.ToList().ForEach(g => g.RemovePattern(pattern));
            }
            RemoveLibraryElements(Pattern_Groups, Library);
            RemoveLibraryElements(Term_Tags, Library);
            RemoveLibraryElements(Semantics, Library);
            RemoveLibraryElements(Abcs, Library);
            RemoveLibraryElements(ClarifierRules, Library);
            RemoveLibraryElements(StemmingRules, Library);
            RemoveLibraryElements(Affixes, Library);
            RemoveLibraryElements(BigramsStatistics, Library);
            RemoveLibraryElements(ArtifactTypes, Library);
            RemoveLibraryElements(RBS_Rules, Library);
            RemoveLibraryElements(Formalizations, Library);
            FollowLibrariesInViews();
            return true;
        }

        private static List<T> RemoveLibraryElements<T>(CakeIntegerDictionary<T> Elements, Library Library) where T : CAKEElement
        {
            List<T> removed = Elements.Values.Where(element => element.MyLibrary == Library).ToList();
            removed.ForEach(element => Elements.Remove(element.InternalCode));
            return removed;
        }

        private bool IsOwnLibrary(Library Library)
        {
            Library own;
            return Library != null && Libraries.TryGetValue(Library.InternalCode, out own) && own == Library;
        }

        /// <summary>
        /// Brings the collection the library grids are bound to in line with the libraries.
        /// </summary>
        private void FollowLibrariesInViews()
        {
            System.Collections.ObjectModel.ObservableCollection<Library> followed = Libraries.ObservableCollection;
        }
    }
}
