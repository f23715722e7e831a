/*
 * Groups a set of BasicTrace objects with a source module, a target module and a SemanticItem.
 */
using System.Collections.Generic;
using Cake.Engine;
using SRL.Mappings.Core.Traceability;
using SRL.Mappings.SESContent;


namespace Quasator.Next.Services.Controllers.Traceability
{
    public class TraceModuleGroup
    {
        public Module SourceModule { get; set; }
        public Module TargetModule { get; set; }
        /// <summary>
        /// A HashSet keeps each trace once, by BasicTrace's equality; it is null until assigned.
        /// </summary>
        public HashSet<BasicTrace> BasicTraces { get; set; }
        public SemanticItem Semantic { get; set; }
    }
}
