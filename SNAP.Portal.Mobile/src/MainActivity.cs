/*
 * Android launcher activity, locked to portrait. On creation it applies the main theme, points the
 * fingerprint plugin at this activity, asks for notification permission if it is not granted, and
 * on API 26 or later creates the notification channel that the messaging service posts under.
 */
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;

using AndroidX.Core.App;
using AndroidX.Core.Content;

using Plugin.Fingerprint;

using SNAP.Portal.Mobile.Platforms.Android;

namespace SNAP.Portal.Mobile
{
    [Activity(ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation | ConfigChanges.UiMode
                                                              | ConfigChanges.ScreenLayout | ConfigChanges.SmallestScreenSize | ConfigChanges.Density, Theme = "@style/Maui.SplashTheme", MainLauncher = true, ScreenOrientation = ScreenOrientation.Portrait)]
    public class MainActivity : MauiAppCompatActivity
    {
	    protected override void OnCreate(Bundle? savedInstanceState)
	    {
		    // The style is applied before base.OnCreate builds the MAUI view, replacing the splash
		    // theme named in the attribute.
		    Theme?.ApplyStyle(Resource.Style.MainTheme, false);
		    base.OnCreate(savedInstanceState);
		    // The resolver returns this instance, so biometric prompts attach to the running
		    // activity.
		    CrossFingerprint.SetCurrentActivityResolver(() => this);
		    if (ContextCompat.CheckSelfPermission(this, Manifest.Permission.PostNotifications) != Permission.Granted)
		    {
			    ActivityCompat.RequestPermissions(this, new String[] { Manifest.Permission.PostNotifications }, 0);
		    }

		    // Notification channels exist only from API 26, and the channel id is shared with
		    // SnapFirebaseMessagingService.
		    if (OperatingSystem.IsAndroidVersionAtLeast(26))
		    {
			    var channel = new NotificationChannel(SnapFirebaseMessagingService.ChannelId, "General Notifications", NotificationImportance.Default)
			    {
				    Description = "Garlavo Notifications appear in this channel"
			    };
			    var notificationManager = (NotificationManager)GetSystemService(NotificationService);
			    notificationManager?.CreateNotificationChannel(channel);
		    }
	    }
    }
}
