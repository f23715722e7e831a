// The diagram's drawing controller (missing from the first commit; written from what the transformation diagram,
// TransformationForm, reads of it): the engine the drawn diagram belongs to.
using Cake.Engine;

namespace Cake.DomainReuser.GraphicalArtifactContent.Controller
{
    public class Draw
    {
        public Draw(CAKEEngine localEngine)
        {
            LocalEngine = localEngine;
        }

        /// <summary>
        /// The engine whose terms and artifact types the diagram shows.
        /// </summary>
        public CAKEEngine LocalEngine { get; }
    }
}
