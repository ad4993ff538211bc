/*
 * Android push messaging service: turns the "default" data entry of an incoming message into a
 * local notification that opens MainActivity, and stores each new push token in device preferences
 * under "DeviceToken".
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using AndroidX.Core.App;
using Firebase.Messaging;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Controls;
using SNAP.Portal.Infrastructure.Device;

namespace SNAP.Portal.Mobile.Platforms.Android
{
    [Service(Exported = false)]
    [IntentFilter(new[] { "com.google.firebase.MESSAGING_EVENT" })]
    public class SnapFirebaseMessagingService : FirebaseMessagingService
    {

        internal const string ChannelId = "garlavo_notification_channel";

        public override void OnMessageReceived(RemoteMessage message)
        {

            base.OnMessageReceived(message);
            IDictionary<string, string> data = message.Data;
            // A message with no data or no "default" key produces no notification.
            if (data == null || !data.ContainsKey("default")) return;
            SendNotification(data["default"]);
        }
        
        public override void OnNewToken(string token)
        {
            base.OnNewToken(token);
            var devicePreferencesStorage = Microsoft.Maui.Controls.Application.Current?.Handler?.MauiContext?.Services?.GetService<ISnapDevicePreferencesStorage>();
            // When MAUI services are not available, the new token is not stored.
            if (devicePreferencesStorage == null) return;
            devicePreferencesStorage.SetDevicePreferencesData("DeviceToken", token);
        }

        private void SendNotification(string body)
        {
            var intent = new Intent(this, typeof(MainActivity));
            // SingleTop with ClearTop brings an existing MainActivity to the front rather than
            // stacking a new one.
            intent.AddFlags(ActivityFlags.SingleTop | ActivityFlags.ClearTop);

            // UpdateCurrent refreshes the existing pending intent for request code 0 instead of
            // creating another.
            var pendingIntent = PendingIntent.GetActivity(this, 0, intent, PendingIntentFlags.Immutable | PendingIntentFlags.UpdateCurrent);
            
            var notificationBuilder = new NotificationCompat.Builder(this, ChannelId)
	            ?.SetSmallIcon(Resource.Mipmap.appicon)
	            ?.SetContentText(body)
	            ?.SetContentIntent(pendingIntent)
	            ?.SetAutoCancel(true);
            
            // Notification id 0 is reused, so each new notification replaces the previous one.
            NotificationManagerCompat.From(this)?.Notify(0, notificationBuilder.Build());
        }
    }
}
