namespace Cake.Engine
{
    public partial class Term
    {
        /// <summary>
        /// The term a variant was made from; the term itself when it is no variant.
        /// </summary>
        public Term GetOriginalTermOrMyselfIfNotFound
        {
            get { return OriginalTermOfVariability ?? this; }
        }
    }
}
