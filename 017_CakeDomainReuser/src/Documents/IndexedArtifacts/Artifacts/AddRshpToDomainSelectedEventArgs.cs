// Raised by the content tree (TreeListViewUserControl) with the relationship chosen to add to the domain.
using System;
using Cake.Engine;

namespace Cake.DomainReuser.Documents.IndexedArtifacts.Artifacts
{
    /// <summary>
    /// The relationship of an artifact chosen in the content tree to be added to the domain.
    /// </summary>
    public class AddRshpToDomainSelectedEventArgs : EventArgs
    {
        public AddRshpToDomainSelectedEventArgs(RSHP rshp)
        {
            Rshp = rshp;
        }

        public RSHP Rshp { get; private set; }
    }
}
