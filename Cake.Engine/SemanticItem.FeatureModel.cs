namespace Cake.Engine
{
    public partial class SemanticItem
    {
        /// <summary>
        /// The fixed code (JC) of the feature model's relationship type.
        /// </summary>
        public const int FeatureModelJC = 1100000;

        /// <summary>
        /// Whether the item is the feature model's relationship type or one of its subtypes.
        /// </summary>
        public bool IsFeatureModel
        {
            get
            {
                for (SemanticItem item = this; item != null; item = item.Parent == item ? null : item.Parent)
                {
                    if (item.JC == FeatureModelJC)
                    {
                        return true;
                    }
                }
                return false;
            }
        }
    }
}
