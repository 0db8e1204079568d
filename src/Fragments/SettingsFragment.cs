/*
 * Shows a dialog holding one switch that starts from the stored global notification flag. Each
 * click writes the switch's new state back to SettingsManager and subscribes or unsubscribes the
 * device with OneSignal to match.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using Com.OneSignal;
using LanleDex.Droid.Utils;

namespace LanleDex.Lx.Droid.Fragments
{
    public class SettingsFragment : DialogFragment
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = new Switch(Activity) { Text = "Notificações", Checked = SettingsManager.GetGlobalNotifications };
            view.Click += delegate
            {
                SettingsManager.GetGlobalNotifications = view.Checked;
                OneSignal.Current.SetSubscription(view.Checked);
            };
            return view;
        }
    }
}
