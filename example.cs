// The device's part: starts MainActivity, prints its page.
#:project src
using LanleDex.Lx.Droid;
using LanleDex.Lx.Droid.Activities;

var activity = new MainActivity();
activity.Start();
Console.WriteLine(activity.FindViewById<Android.Webkit.WebView>(Resource.Id.webview).Url);
