namespace Cake
{
    /// <summary>
    /// The product's fixed codes that the lists read as Cake.Resources.Constants. Internal to this library: a
    /// public Cake.Resources would hide the Properties.Resources classes that code in the Cake.* namespaces of
    /// the other libraries names unqualified.
    /// </summary>
    internal static class Resources
    {
        internal static class Constants
        {
            /// <summary>
            /// The codes (JC) of the engine's working languages.
            /// </summary>
            internal static class WorkingLanguages
            {
                internal const int English = 1;
            }
        }
    }
}
