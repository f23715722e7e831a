using System;
using Cake.Engine.Enums;

namespace Cake.Engine
{
    /// <summary>
    /// A baseline of the engine, as the CM baselines grid lists it (identifier, when and by whom it was made, its cluster).
    /// </summary>
    public class Ontology_Baseline : CAKEElement
    {
        public Ontology_Baseline(CAKEEngine Engine, int InternalCode, string Identifier, DateTime CreatedOn, string CreatedBy, string Cluster, BaselineType BaselineType)
            : base(Engine, InternalCode)
        {
            this.Identifier = Identifier;
            this.CreatedOn = CreatedOn;
            this.CreatedBy = CreatedBy;
            this.Cluster = Cluster;
            this.BaselineType = BaselineType;
        }

        public string Identifier { get; set; }

        public DateTime CreatedOn { get; set; }

        public string CreatedBy { get; set; }

        public string Cluster { get; set; }

        public BaselineType BaselineType { get; set; }

        public override string ToString()
        {
            return Identifier;
        }
    }
}
