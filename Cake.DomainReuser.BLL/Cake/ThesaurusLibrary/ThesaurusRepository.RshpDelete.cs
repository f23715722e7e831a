using System.Linq;
using Cake.DomainReuser.BLL;
using Cake.Engine;

namespace Cake.ThesaurusLibrary
{
    public partial class ThesaurusRepository
    {
        /// <summary>
        /// Takes the relationship out of the thesaurus and undoes what adding it did: the destination (side 2) is
        /// no longer a synonym or a child of the source (side 1) through it. With refresh, the terms are read again.
        /// False for no relationship.
        /// </summary>
        public bool RSHP_Delete(RSHP rshp, bool refresh)
        {
            if (rshp == null)
            {
                return false;
            }
            Term source = Side(rshp, 1);
            Term destination = Side(rshp, 2);
            rshp.Remove();
            if (source != null && destination != null)
            {
                // Another live relationship between the two terms keeps the link the terms have.
                bool stillLinked = LiveRshps().Any(r => Side(r, 1) == source && Side(r, 2) == destination);
                if (!stillLinked)
                {
                    destination.HeadTerms.Remove(source);
                    destination.Parents.Remove(source);
                }
                Engine.TermRelations.RemoveAll(link => link.Item1 == source && link.Item2 == destination && link.Item3 == rshp.Kind);
                SubstitutesRepository.MarkModified(destination);
            }
            if (refresh)
            {
                Refresh();
            }
            return true;
        }
    }
}
