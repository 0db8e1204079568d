/*
 * Keeps on-site links inside the WebView and opens every other URL in another app through a view
 * intent.
 */
using Android.Content;
using Android.Webkit;

namespace LanleDex.Droid.Utils.Custom
{
    public class MyWebViewClient : WebViewClient
    {
        readonly string siteUrl;

        public MyWebViewClient(string siteUrl)
        {
            this.siteUrl = siteUrl;
        }

        public override bool ShouldOverrideUrlLoading(WebView view, string url)
        {
            if (url.StartsWith(siteUrl))
            {
                return false;
            }

            view.Context.StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse(url)));
            return true;
        }
    }
}
