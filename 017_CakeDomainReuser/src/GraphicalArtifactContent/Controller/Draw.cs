// The diagram's drawing controller, read by the transformation diagram (TransformationForm): the engine the drawn
// diagram belongs to.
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
