namespace Garravik.RmsConnectionManager.My
{
    /// <summary>
    /// VB's My.Settings, as the converted callers name it.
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
