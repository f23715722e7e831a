namespace Cake.Engine
{
    public partial class KE
    {
        private Artifact artifactAsReference;

        /// <summary>
        /// A KE that is an element of its own (an artifact), standing in no input.
        /// </summary>
        protected KE(CAKEEngine Engine, int InternalCode)
            : base(Engine, InternalCode)
        {
        }

        /// <summary>
        /// The artifact that holds the KE's own content (its metaproperties) in the semantic model; null when
        /// it has none. The artifact keeps the KEs that refer to it.
        /// </summary>
        public Artifact ArtifactAsReference
        {
            get { return artifactAsReference; }
            set
            {
                if (artifactAsReference == value)
                {
                    return;
                }
                artifactAsReference?.KEsAsReference.Remove(this);
                artifactAsReference = value;
                if (value != null && !value.KEsAsReference.Contains(this))
                {
                    value.KEsAsReference.Add(this);
                }
            }
        }

        /// <summary>
        /// The KE itself (the screens bind through it).
        /// </summary>
        public KE MySelf
        {
            get { return this; }
        }
    }
}
