/*
 * Holds a URL and two flags in process-wide static properties.
 */
namespace LanleDex.Droid.Utils
{
    public static class NotificationSettings
    {
        public static string NotificationUrl { get; set; }

        public static bool ShowShareInformation { get; set; }

        public static bool ShowBrowser { get; set; }
    }
}
