namespace Quarinor.Authoring.Library.WS.IisDeployment.Properties
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// The tool's messages, from Resources.resx.
    /// </summary>
    internal static class Resources
    {
        private static ResourceManager resourceManager;

        internal static ResourceManager ResourceManager =>
            resourceManager ?? (resourceManager = new ResourceManager("Quarinor.Authoring.Library.WS.IisDeployment.Properties.Resources", typeof(Resources).Assembly));

        internal static CultureInfo Culture { get; set; }

        internal static string ModeParameterMissing => ResourceManager.GetString("ModeParameterMissing", Culture);

        internal static string UnexpectedError_Format => ResourceManager.GetString("UnexpectedError_Format", Culture);

        internal static string WebSiteNameParameterMissing => ResourceManager.GetString("WebSiteNameParameterMissing", Culture);

        internal static string WebSitePhysicalPathParameterMissing => ResourceManager.GetString("WebSitePhysicalPathParameterMissing", Culture);

        internal static string WebSitePortParameterInvalidNumericFormat => ResourceManager.GetString("WebSitePortParameterInvalidNumericFormat", Culture);

        internal static string WebSitePortParameterMissing => ResourceManager.GetString("WebSitePortParameterMissing", Culture);
    }
}
