// Stand-in for the AndroidX libraries that the app calls; the phone's side is PhoneDevice.
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.StandIn;

namespace AndroidX.AppCompat.App
{
    public static class AppCompatDelegate
    {
        public const int ModeNightNo = 1;

        public static int DefaultNightMode { get; set; }
    }

    public class AppCompatActivity : Activity
    {
    }
}

namespace AndroidX.Core.Content
{
    public static class ContextCompat
    {
        /// <summary>
        /// The context is ignored; the answer comes from PhoneDevice.GrantedPermissions, not from
        /// what the app was really granted.
        /// </summary>
        public static Permission CheckSelfPermission(Context context, string permission) =>
            PhoneDevice.GrantedPermissions.Contains(permission) ? Permission.Granted : Permission.Denied;
    }
}

namespace AndroidX.Core.App
{
    public static class ActivityCompat
    {
        /// <summary>
        /// Only records the request. Unlike Android, no dialog is shown, nothing is granted and the
        /// activity gets no OnRequestPermissionsResult callback.
        /// </summary>
        public static void RequestPermissions(Activity activity, string[] permissions, int requestCode) =>
            PhoneDevice.Record($"permission requested: {string.Join(", ", permissions)}", () => PhoneDevice.PermissionRequests.AddRange(permissions));
    }

    public class NotificationManagerCompat
    {
        public static NotificationManagerCompat From(Context? context) => new();

        public bool AreNotificationsEnabled() => PhoneDevice.GrantedPermissions.Contains(Android.Manifest.Permission.PostNotifications);

        /// <summary>
        /// As on Android 13 and later, a notification without the permission is dropped.
        /// </summary>
        public void Notify(int id, Notification notification)
        {
            if (AreNotificationsEnabled())
            {
                PhoneDevice.Record($"notification {id} posted on {notification.ChannelId}: {notification.ContentText}", () => PhoneDevice.Notifications.Add(notification));
            }
        }
    }

    public class NotificationCompat
    {
        public class Builder
        {
            private readonly string _channelId;
            private int _smallIcon;
            private string? _contentText;
            private PendingIntent? _contentIntent;
            private bool _autoCancel;

            public Builder(Context context, string channelId)
            {
                _channelId = channelId;
            }

            public Builder? SetSmallIcon(int icon) { _smallIcon = icon; return this; }

            public Builder? SetContentText(string? text) { _contentText = text; return this; }

            public Builder? SetContentIntent(PendingIntent? intent) { _contentIntent = intent; return this; }

            public Builder? SetAutoCancel(bool autoCancel) { _autoCancel = autoCancel; return this; }

            public Notification Build() => new(_channelId, _smallIcon, _contentText, _contentIntent, _autoCancel);
        }
    }
}
