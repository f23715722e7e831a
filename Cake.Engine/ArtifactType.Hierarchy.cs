using System.Collections.Generic;

namespace Cake.Engine
{
    public partial class ArtifactType
    {
        public override string NameFormat
        {
            get { return Name; }
        }

        /// <summary>
        /// The type's generic type: the type itself when it is a root.
        /// </summary>
        public new ArtifactType GenericType_Simple
        {
            get { return (ArtifactType)base.GenericType_Simple; }
            set { base.GenericType_Simple = value; }
        }

        /// <summary>
        /// The path from the type's root down to the type itself (the tree's items to open to reach it).
        /// </summary>
        public List<ArtifactType> GetBreadCrumb()
        {
            List<ArtifactType> path = new List<ArtifactType>();
            for (ArtifactType type = this; !path.Contains(type); type = type.GenericType_Simple)
            {
                path.Insert(0, type);
            }
            return path;
        }
    }
}
