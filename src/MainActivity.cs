/*
 * Hosts the site in a WebView with back, reload, share and settings buttons, and wires up
 * OneSignal push notifications. When a notification is opened, its handler only records a URL and
 * an action flag in NotificationSettings. OnResume then applies them by loading the URL, sharing,
 * or opening a browser, and clears them so each notification acts once. Links matching the intent
 * filter open in the same WebView, both at creation and, because the activity is single-task,
 * through OnNewIntent.
 */
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.Fragment.App;
using Com.OneSignal;
using Com.OneSignal.Abstractions;
using LanleDex.Core;
using LanleDex.Droid.Utils;
using LanleDex.Droid.Utils.Custom;
using LanleDex.Lx.Droid.Fragments;
using System;

namespace LanleDex.Lx.Droid.Activities
{
    /// <summary>
    /// Because orientation and screen-size changes are handled in place, rotating the device keeps
    /// the activity and the WebView's current page instead of recreating them.
    /// </summary>
    [Activity(MainLauncher = true, Theme = "@style/MyTheme", LaunchMode = LaunchMode.SingleTask, ConfigurationChanges = (ConfigChanges.Orientation | ConfigChanges.ScreenSize))]
    [IntentFilter(new[] { Intent.ActionView },
     Categories = new[] { Intent.CategoryDefault, Intent.CategoryBrowsable },
 DataScheme = "http", DataHost = "www.magazine-site.example", DataPathPrefix = "/")]
    public class MainActivity : AppCompatActivity
    {
        ProgressBar progressBar;
        Android.Webkit.WebView webView;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            var info = PackageManager.GetPackageInfo(PackageName, PackageInfoFlags.MetaData);
            // The OneSignal app id is read from the manifest's meta-data under "onesignal_app_id".
            var appId = info.ApplicationInfo.MetaData.GetString("onesignal_app_id");

            OneSignal.Current
             .StartInit(appId)
             .HandleNotificationOpened(HandleNotificationOpened)
             .InFocusDisplaying(OSInFocusDisplayOption.None)
             .EndInit();

            SetContentView(Resource.Layout.activity_main);

            webView = FindViewById<Android.Webkit.WebView>(Resource.Id.webview);
            progressBar = FindViewById<ProgressBar>(Resource.Id.progressBar);

            var btnBack = FindViewById<ImageButton>(Resource.Id.imageBack);
            var btnReload = FindViewById<ImageButton>(Resource.Id.imageRefresh);
            var btnShare = FindViewById<ImageButton>(Resource.Id.imageShare);
            var btnSetting = FindViewById<ImageButton>(Resource.Id.imageSettings);

            btnBack.Click += delegate
            {
                if (webView.CanGoBack())
                {
                    webView.GoBack();
                }
            };
            btnReload.Click += delegate
            {
                webView.Reload();
            };

            btnShare.Click += delegate
            {
                Share();
            };

            btnSetting.Click += delegate
            {
                // The settings dialog opens only when IsFirstLaunch is false, which the end of
                // OnCreate sets on the first run.
                if (!SettingsManager.IsFirstLaunch)
                {
                    var dialog = new SettingsFragment();
                    dialog.Show(SupportFragmentManager, "dialog");
                }
            };

            webView.Settings.JavaScriptEnabled = true;
            webView.Settings.DomStorageEnabled = true;
            var versionName = PackageManager.GetPackageInfo(PackageName, 0).VersionName;
            // Appends a version marker to the default user agent, so version 1.2 adds " Lx App
            // v.1.2".
            webView.Settings.UserAgentString += " Lx App v." + versionName;
            webView.SetWebViewClient(new MyWebViewClient("https://www.magazine-site.example/"));
            webView.SetWebChromeClient(new MyWebChromeClient(progressBar, "path_url"));
            // A link that launched the app is opened directly, and a normal launch shows the home
            // page.
            webView.LoadUrl(Intent?.Data?.ToString() ?? "https://www.magazine-site.example/");

            if (SettingsManager.GetGlobalNotifications)
            {
                // The main channel constant is sent as both the tag key and its value.
                OneSignal.Current.SendTag(SharedConstants.MAIN_CHANNEL, SharedConstants.MAIN_CHANNEL);
            }

            // On the first launch the device is subscribed to notifications, and the flag is
            // cleared so this runs only once.
            if (SettingsManager.IsFirstLaunch)
            {
                OneSignal.Current.SetSubscription(true);
                SettingsManager.IsFirstLaunch = false;
            }
        }

        void HandleNotification(OSNotification notification)
        {
            try
            {
                // Returns early when the notification has no additional data, because nothing here
                // can be acted on.
                if (notification?.payload == null || notification?.payload.additionalData == null)
                {
                    return;
                }

                var data = notification?.payload.additionalData;
                if (data != null)
                {
                    // If "path_url" is present but null, the home page is used. If the key is
                    // absent, NotificationUrl keeps whatever value it had.
                    if (data.TryGetValue("path_url", out object value))
                    {
                        if (value != null)
                        {
                            NotificationSettings.NotificationUrl = value.ToString();
                        }
                        else
                        {
                            NotificationSettings.NotificationUrl = "https://www.magazine-site.example/";
                        }
                    }

                    // Only the "share_button" and "browser_button" action ids set a flag; any
                    // other id is ignored.
                    if (data.TryGetValue("actionSelected", out object action) && action != null)
                    {
                        switch (action.ToString())
                        {
                            case "share_button":
                                NotificationSettings.ShowShareInformation = true;
                                break;
                            case "browser_button":
                                NotificationSettings.ShowBrowser = true;
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from a malformed payload are swallowed after printing the stack trace, so
                // opening a notification never crashes the app.
                Console.WriteLine(ex.StackTrace);
            }
        }

        void HandleNotificationOpened(OSNotificationOpenedResult result)
        {
            if (result != null && result.notification != null)
            {
                HandleNotification(result.notification);
            }
        }

        protected override void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(intent);
            // Replacing Intent means later reads of Intent see the newest launch. Only intents
            // that carry data navigate the WebView.
            Intent = intent;
            if (intent.Data != null)
            {
                webView.LoadUrl(intent.Data.ToString());
            }
        }

        protected override void OnResume()
        {
            base.OnResume();

            // Runs each time the activity comes forward, including after a notification is opened.
            // Pending work is applied in order: load, then share, then open the browser.
            if (!string.IsNullOrWhiteSpace(NotificationSettings.NotificationUrl))
            {
                webView.LoadUrl(NotificationSettings.NotificationUrl);
            }

            if (NotificationSettings.ShowShareInformation)
            {
                Share();
            }

            if (NotificationSettings.ShowBrowser)
            {
                // Falls back to the WebView's current address when the notification gave no URL.
                var uri = Android.Net.Uri.Parse(NotificationSettings.NotificationUrl ?? webView.Url);
                var intent = new Intent(Intent.ActionView, uri);
                StartActivity(intent);
            }

            // Clearing all three values makes each notification take effect on a single resume
            // only, instead of repeating on every later resume.
            NotificationSettings.ShowBrowser = false;
            NotificationSettings.ShowShareInformation = false;
            NotificationSettings.NotificationUrl = null;
        }

        public override bool OnKeyDown(Android.Views.Keycode keyCode, Android.Views.KeyEvent e)
        {
            // The Back key steps through the WebView's history first and falls through to the
            // default behaviour only when there is no page to go back to.
            if (keyCode == Android.Views.Keycode.Back && webView.CanGoBack())
            {
                webView.GoBack();
                return true;
            }

            return base.OnKeyDown(keyCode, e);
        }

        public void Share()
        {
            // Shares the WebView's current URL as plain text through a system chooser titled
            // "Partilhar".
            var intent = new Intent(Intent.ActionSend);
            intent.SetType("text/plain");
            intent.PutExtra(Intent.ExtraText, webView.Url);
            StartActivity(Intent.CreateChooser(intent, "Partilhar"));
        }
    }
}
