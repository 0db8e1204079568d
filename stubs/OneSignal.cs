// Stand-in for the OneSignal SDK and its push service, reached over the network on a device.
using Com.OneSignal.Abstractions;

namespace Com.OneSignal.Abstractions
{
    public enum OSInFocusDisplayOption { None }
    public class OSNotificationPayload { public Dictionary<string, object> additionalData; }
    public class OSNotification { public OSNotificationPayload payload; }
    public class OSNotificationOpenedResult { public OSNotification notification; }
}

namespace Com.OneSignal
{
    public class OneSignal
    {
        public static OneSignal Current { get; } = new();
        public Action<OSNotificationOpenedResult> Opened;
        public Dictionary<string, string> Tags = new();
        public bool Subscribed;
        public OneSignal StartInit(string appId) => this;
        /// <summary>
        /// StartInit ignores the app id and EndInit does nothing, so unlike the SDK no device
        /// registers.
        /// </summary>
        public OneSignal HandleNotificationOpened(Action<OSNotificationOpenedResult> handler) { Opened = handler; return this; }
        public OneSignal InFocusDisplaying(OSInFocusDisplayOption option) => this;
        public void EndInit() { }
        public void SendTag(string key, string value) => Tags[key] = value;
        public void SetSubscription(bool enable) => Subscribed = enable;
    }
}
