using Cake.Engine.Enums;

namespace Cake.Engine
{
    public static class LibTypeExtensions
    {
        /// <summary>
        /// The name a library type is shown under (the library forms and the definition's history).
        /// </summary>
        public static string GetLibTypeName(this LibType Type)
        {
            return Type.ToString();
        }
    }
}
