using System;

namespace Quarinor.Bll
{
    /// <summary>
    /// A saved view of how the verification (or validation) of a project evolves.
    /// </summary>
    public class VandVEvolutionView
    {
        public string Name { get; set; }

        public string Description { get; set; }

        public string CodComponent { get; set; }

        public bool IsVerification { get; set; }

        public string CreatedBy { get; set; }

        public DateTime CreationDate { get; set; }
    }
}
