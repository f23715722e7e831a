namespace Cake.Engine
{
    public partial class Meta
    {
        /// <summary>
        /// The attribute, as a term when it is one, else as its string; null when it has none.
        /// </summary>
        public object Tag
        {
            get { return (object)TagAsTerm ?? TagAsString; }
        }
    }
}
