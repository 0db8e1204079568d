/*
 * Each test builds a fresh MainActivity, sets both SettingsManager flags to true and calls Start,
 * which runs OnCreate then OnResume. Tests act by clicking views looked up by id or by calling
 * activity callbacks. They then check the recorded Started intents, the WebView's Url, and
 * OneSignal.Current's Tags and Subscribed. SettingsManager and OneSignal.Current are static and
 * shared by all tests, but the constructor resets only the two flags.
 */
#:package xunit.v3@3.2.2
#:project ../src
using Android.Content;
using Android.Views;
using Android.Webkit;
using Com.OneSignal;
using LanleDex.Core;
using LanleDex.Droid.Utils;
using Xunit;

namespace LanleDex.Lx.Droid.Activities;

public class MainActivityTests
{
    const string Other = "https://other.example/";
    readonly MainActivity activity = new();

    public MainActivityTests()
    {
        SettingsManager.IsFirstLaunch = SettingsManager.GetGlobalNotifications = true;
        activity.Start();
    }

    WebView Web => activity.FindViewById<WebView>(Resource.Id.webview);

    void Click(int id) => activity.FindViewById<View>(id).PerformClick();

    [Fact]
    public void Browsing()
    {
        // Expects the installed client to hand Other off: it returns true, and a view intent for
        // Other lands in Started.
        Assert.True(Web.Client.ShouldOverrideUrlLoading(Web, Other));
        Assert.Equal(Other, activity.Started[0].Data.ToString());
        Web.LoadUrl(Other);
        Web.LoadUrl(Other);
        Click(Resource.Id.imageBack);
        // The first Back key press must be consumed and the second not, so one press must use up
        // the last history step.
        Assert.True(activity.OnKeyDown(Keycode.Back, null));
        Assert.False(activity.OnKeyDown(Keycode.Back, null));
    }

    [Fact]
    public void Share()
    {
        Click(Resource.Id.imageShare);
        Assert.Equal(Intent.ActionSend, activity.Started[0].Action);
        Assert.Equal(Web.Url, activity.Started[0].Extras[Intent.ExtraText]);
    }

    [Fact]
    public void Notifications()
    {
        Assert.True(OneSignal.Current.Subscribed);
        Assert.Equal(SharedConstants.MAIN_CHANNEL, OneSignal.Current.Tags[SharedConstants.MAIN_CHANNEL]);
        Click(Resource.Id.imageSettings);
        // The settings dialog sits under the tag "dialog". Clicking its Switch flips Checked to
        // false before the handler runs.
        activity.SupportFragmentManager.Shown["dialog"].PerformClick();
        Assert.False(SettingsManager.GetGlobalNotifications || OneSignal.Current.Subscribed);
    }

    [Theory]
    [InlineData("share_button", Intent.ActionSend)]
    [InlineData("browser_button", Intent.ActionView)]
    public void NotificationOpened(string button, string action)
    {
        // Invokes the handler the activity registered with OneSignal, then runs Start again. The
        // page must become the path_url value, and the chosen button must yield a send or a view
        // intent.
        OneSignal.Current.Opened(new() { notification = new() { payload = new() { additionalData = new() { ["path_url"] = Other, ["actionSelected"] = button } } } });
        activity.Start();
        Assert.Equal(Other, Web.Url);
        Assert.Equal(action, activity.Started[0].Action);
    }
}
