using System;

namespace Quarinor.Bll
{
    /// <summary>
    /// A saved view of how the quality of a project's requirements evolves.
    /// </summary>
    public class QualityEvolutionView
    {
        public string Name { get; set; }

        public string Description { get; set; }

        public string CodComponent { get; set; }

        public string CreatedBy { get; set; }

        public DateTime CreationDate { get; set; }
    }
}
