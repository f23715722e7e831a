/*
 * Session timeout in seconds, read as part of Settings.
 */
namespace Quarinor.Bll.Services
{
    public class Session_Settings
    {
        public int Session_Timeout_Seconds;
    }
}
