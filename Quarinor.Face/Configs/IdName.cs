using System;

namespace Quarinor.Face.Configs
{
    /// <summary>
    /// A column (attribute) of a requirements source as a block configuration names it.
    /// </summary>
    [Serializable]
    public class IdName
    {
        public IdName()
        {
        }

        public IdName(string id, string name)
        {
            Id = id;
            Name = name;
        }

        public string Id { get; set; }

        public string Name { get; set; }
    }
}
