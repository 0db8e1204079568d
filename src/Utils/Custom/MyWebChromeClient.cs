/*
 * Shows the given progress bar while a WebView page loads and hides it once loading completes.
 */
using Android.Views;
using Android.Webkit;
using Android.Widget;

namespace LanleDex.Droid.Utils.Custom
{
    public class MyWebChromeClient : WebChromeClient
    {
        readonly ProgressBar progressBar;

        public MyWebChromeClient(ProgressBar progressBar, string pathUrl)
        {
            this.progressBar = progressBar;
        }

        public override void OnProgressChanged(WebView view, int newProgress)
        {
            // Gone also frees the bar's layout space; progress 40 shows the bar, 100 hides it.
            progressBar.Visibility = newProgress < 100 ? ViewStates.Visible : ViewStates.Gone;
        }
    }
}
