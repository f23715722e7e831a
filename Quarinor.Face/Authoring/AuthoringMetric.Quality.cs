namespace Quarinor.Face.Authoring
{
    public partial class AuthoringMetric
    {
        /// <summary>
        /// The name of the quality level the metric's value falls in.
        /// </summary>
        public string Quality { get; set; }
    }
}
