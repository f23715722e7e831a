namespace Garravik.RmsConnectionManager.My
{
    /// <summary>
    /// The project's settings, as My.Settings.
    /// </summary>
    internal static class MySettingsProperty
    {
        internal static MySettings Settings
        {
            get
            {
                return MySettings.Default;
            }
        }
    }
}
