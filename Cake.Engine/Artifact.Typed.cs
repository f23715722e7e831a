using System.Collections.Generic;

namespace Cake.Engine
{
    public partial class Artifact
    {
        /// <summary>
        /// A new artifact of the engine, with a new code, of that type and language, made under its parent (an
        /// artifact, else none). The other flags and references after the language say how the artifact is kept in
        /// the repository; an artifact built here is not stored, so they are not read.
        /// </summary>
        public Artifact(CAKEEngine Engine, string Name, ArtifactType ArtifactType, string CodeInSource, string VisualCode,
            Language Language, bool IsTemporal, object Parent, bool IsCompound, object Module, object Version,
            object Author, object Date, byte[] Content, string Uri)
            : this(Engine, Engine != null ? Engine.NewElementCode() : 0, Name)
        {
            this.ArtifactType = ArtifactType;
            this.CodeInSource = CodeInSource;
            this.VisualCode = VisualCode;
            this.Language = Language;
            this.Snapshot = Content;
            this.Uri = Uri;
            this.FatherArtifact = Parent as Artifact;
        }

        public ArtifactType ArtifactType { get; set; }

        public string CodeInSource { get; set; }

        public string VisualCode { get; set; }

        public Language Language { get; set; }

        public byte[] Snapshot { get; set; }

        public string Uri { get; set; }

        /// <summary>
        /// The attribute values the artifact carries as its own (not found by indexing its text).
        /// </summary>
        public List<Meta> MetaDatas { get; } = new List<Meta>();
    }
}
