/*
 * Holds the channel name that tests expect as both key and value of a OneSignal tag.
 */
namespace LanleDex.Core
{
    public static class SharedConstants
    {
        public const string MAIN_CHANNEL = "main";
    }
}
