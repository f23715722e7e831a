using System;
using Cake.DomainReuser.BLL;
using Cake.Engine;

namespace Cake.DomainReuser.Subdomains.Thesaurus.Thesaurus.Models
{
    /// <summary>
    /// The models tab as the artifact viewer opens it: on a term, else on the
    /// artifact viewed; it tells its host when the artifact it shows was changed.
    /// </summary>
    public partial class TermModelContainer
    {
        public delegate void ArtifactChangedEventHandler(Artifact artifactModified, EventArgs e);

        public event ArtifactChangedEventHandler ArtifactChanged;

        public bool Init(DataStore dataStore, KE selectedKE, bool isXQA, bool readOnly, Artifact detailedArtifact)
        {
            return Init(dataStore, selectedKE ?? detailedArtifact, isXQA, readOnly);
        }
    }
}
