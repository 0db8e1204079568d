/*
 * Keeps two process-wide flags in static properties, both starting true.
 */
namespace LanleDex.Droid.Utils
{
    public static class SettingsManager
    {
        public static bool IsFirstLaunch { get; set; } = true;

        public static bool GetGlobalNotifications { get; set; } = true;
    }
}
