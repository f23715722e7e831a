namespace Oslc.Km.Parsers
{
    public static class OslcKmTypeExtensions
    {
        /// <summary>
        /// The type the parsers take for a configured type; each type here is read by its own parser.
        /// </summary>
        public static OslcKmType AdaptOslcKmTypeForParsers(this OslcKmType type)
        {
            return type;
        }
    }
}
