// Stand-in for Android and AndroidX, which run only on a device.
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;

namespace Android.App
{
    public class ActivityAttribute : Attribute { public bool MainLauncher; public string Theme; public LaunchMode LaunchMode; public ConfigChanges ConfigurationChanges; }

    public class IntentFilterAttribute(string[] actions) : Attribute { public string[] Actions = actions, Categories; public string DataScheme, DataHost, DataPathPrefix; }

    public class Activity : Context
    {
        readonly Dictionary<int, View> views = new();
        public Intent Intent;
        /// <summary>
        /// The layout id is ignored here, whereas Android inflates that layout into the activity.
        /// </summary>
        public void SetContentView(int layoutId) { }
        /// <summary>
        /// Any id yields a view here: the first lookup creates and caches a new T, whereas Android
        /// returns null when no view has that id.
        /// </summary>
        public T FindViewById<T>(int id) where T : View, new() => (T)(views.TryGetValue(id, out var view) ? view : views[id] = new T { Context = this });
        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnNewIntent(Intent intent) { }
        protected virtual void OnResume() { }
        public virtual bool OnKeyDown(Keycode keyCode, KeyEvent e) => false;
        public void Start() { OnCreate(null); OnResume(); }
    }
}

namespace Android.Content
{
    public class Context
    {
        public List<Intent> Started = new();
        /// <summary>
        /// Only records the intent, whereas Android launches the matching activity.
        /// </summary>
        public void StartActivity(Intent intent) => Started.Add(intent);
        public PackageManager PackageManager = new();
        public string PackageName;
    }

    public class Intent(string action, Net.Uri data = null)
    {
        public const string ActionView = "VIEW", ActionSend = "SEND", CategoryDefault = "DEFAULT", CategoryBrowsable = "BROWSABLE", ExtraText = "TEXT";
        public string Action = action;
        public Net.Uri Data = data;
        public Dictionary<string, string> Extras = new();
        public void PutExtra(string name, string value) => Extras[name] = value;
        public void SetType(string type) { }
        /// <summary>
        /// Returns the target itself, whereas Android wraps it in a new chooser intent.
        /// </summary>
        public static Intent CreateChooser(Intent target, string title) => target;
    }
}

namespace Android.Content.PM
{
    public enum LaunchMode { SingleTask }
    public enum ConfigChanges { Orientation = 1, ScreenSize = 2 }
    public enum PackageInfoFlags { MetaData }
    public class ApplicationInfo { public Bundle MetaData = new(); }
    public class PackageInfo { public string VersionName; public ApplicationInfo ApplicationInfo = new(); }
    public class PackageManager { public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags) => new(); }
}

namespace Android.OS
{
    public class Bundle : Dictionary<string, string> { public string GetString(string key) => this.GetValueOrDefault(key); }
}

namespace Android.Net
{
    public class Uri(string uri) { public static Uri Parse(string uri) => new(uri); public override string ToString() => uri; }
}

namespace Android.Views
{
    public enum Keycode { Back }
    public enum ViewStates { Visible, Gone }
    public class KeyEvent { }
    public class LayoutInflater { }
    public class ViewGroup : View { }

    public class View
    {
        public Context Context;
        public ViewStates Visibility;
        public event EventHandler Click;
        public virtual void PerformClick() => Click?.Invoke(this, EventArgs.Empty);
    }
}

namespace Android.Widget
{
    public class ProgressBar : View { }
    public class ImageButton : View { }

    public class Switch : View
    {
        public Switch(Context context) => Context = context;
        public string Text;
        public bool Checked;
        public override void PerformClick() { Checked = !Checked; base.PerformClick(); }
    }
}

namespace Android.Webkit
{
    public class WebViewClient { public virtual bool ShouldOverrideUrlLoading(WebView view, string url) => false; }
    public class WebChromeClient { public virtual void OnProgressChanged(WebView view, int newProgress) { } }
    public class WebSettings { public bool JavaScriptEnabled, DomStorageEnabled; public string UserAgentString; }

    public class WebView : View
    {
        readonly List<string> pages = new();
        WebChromeClient chrome;
        public WebViewClient Client;
        public WebSettings Settings = new();
        public string Url => pages.LastOrDefault();
        public void SetWebViewClient(WebViewClient client) => Client = client;
        public void SetWebChromeClient(WebChromeClient client) => chrome = client;
        public void LoadUrl(string url) { pages.Add(url); Reload(); }
        public void Reload() { chrome?.OnProgressChanged(this, 0); chrome?.OnProgressChanged(this, 100); }
        public bool CanGoBack() => pages.Count > 1;
        public void GoBack() => pages.RemoveAt(pages.Count - 1);
    }
}

namespace AndroidX.AppCompat.App
{
    public class AppCompatActivity : Activity
    {
        public Fragment.App.FragmentManager SupportFragmentManager;
        public AppCompatActivity() => SupportFragmentManager = new(this);
    }
}

namespace AndroidX.Fragment.App
{
    public class FragmentManager(Activity host) { public Activity Host = host; public Dictionary<string, View> Shown = new(); }

    public class DialogFragment
    {
        public Activity Activity;
        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
        /// <summary>
        /// Builds the view at once with null arguments, whereas Android shows the fragment through
        /// an asynchronous transaction.
        /// </summary>
        public void Show(FragmentManager manager, string tag) { Activity = manager.Host; manager.Shown[tag] = OnCreateView(null, null, null); }
    }
}
