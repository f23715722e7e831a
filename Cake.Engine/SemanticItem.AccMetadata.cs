namespace Cake.Engine
{
    public partial class SemanticItem
    {
        /// <summary>
        /// The type is the engine's metadata catalog relationship type.
        /// </summary>
        public bool IsAcc_MetadataCatalog
        {
            get { return Engine != null && this == Engine.Semantics_Acc_MetadataCatalog; }
        }

        /// <summary>
        /// The type is the engine's metadata instances relationship type.
        /// </summary>
        public bool IsAcc_MetadataInstances
        {
            get { return Engine != null && this == Engine.Semantics_Acc_MetadataInstances; }
        }
    }
}
