/*
 * Exercises the app's Android-side code on a fresh Phone per test. This covers the push-message
 * service, the main activity's create and resume steps, the storages for remembered email,
 * biometric data, tokens, session values and preferences, secure-storage recovery, fingerprint
 * sign-in and the device provider. Results are read back from what PhoneDevice recorded
 * (notifications, permission requests, prompts, dialogs), from storage, or from the captured log.
 * Tests passing openActivity: false build only the application and its services.
 */
using Android.StandIn;
using Firebase.Messaging;
using Microsoft.Maui.Storage;
using Serilog.Events;
using SNAP.Portal.Infrastructure.Authentication;
using SNAP.Portal.Infrastructure.Device;
using SNAP.Portal.Mobile.Helpers;
using SNAP.Portal.Mobile.Platforms.Android;

namespace SNAP.Portal.Mobile.Tests;

public class DeviceTests
{
    [Fact]
    public async Task Push_message_with_default_posts_a_notification_that_opens_the_app()
    {
        await using var phone = new Phone().Launch();
        // Granted up front so posting is allowed; even so, the first message produces nothing
        // because its data has no 'default' entry.
        PhoneDevice.GrantedPermissions.Add(Android.Manifest.Permission.PostNotifications);

        new SnapFirebaseMessagingService().OnMessageReceived(new RemoteMessage(new Dictionary<string, string> { ["title"] = "no default" }));
        Assert.Empty(PhoneDevice.Notifications);

        // Only the 'default' value becomes the notification text; other keys such as 'title' are
        // not enough on their own.
        new SnapFirebaseMessagingService().OnMessageReceived(new RemoteMessage(new Dictionary<string, string> { ["default"] = "Your order shipped" }));
        var notification = Assert.Single(PhoneDevice.Notifications);
        // The notification goes on the app's channel, shows the 'default' text, uses the app icon
        // and cancels itself when tapped.
        Assert.Equal(("garlavo_notification_channel", "Your order shipped", Resource.Mipmap.appicon, true), (notification.ChannelId, notification.ContentText, notification.SmallIcon, notification.AutoCancel));
        // Tapping the notification starts MainActivity.
        Assert.Equal(typeof(MainActivity), notification.ContentIntent!.Intent.Component);
    }

    [Fact]
    public async Task New_push_token_is_stored_as_the_device_token()
    {
        await using var phone = new Phone().Launch();

        // The service is created with new, outside the container, yet the token shows up under the
        // DeviceToken key in the preferences resolved from the application.
        new SnapFirebaseMessagingService().OnNewToken("token-123");

        Assert.Equal("token-123", phone.Get<ISnapDevicePreferencesStorage>().GetDevicePreferencesData("DeviceToken", string.Empty));
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public async Task Activity_create_applies_the_theme_hands_over_the_activity_and_asks_for_notifications_until_granted(bool granted)
    {
        // Launch is held back so the permission is already granted when the activity's create step
        // checks it.
        await using var phone = new Phone();
        if (granted) PhoneDevice.GrantedPermissions.Add(Android.Manifest.Permission.PostNotifications);
        phone.Launch();

        Assert.Equal(Resource.Style.MainTheme, PhoneDevice.AppliedStyle);
        // A request for the notification permission is expected only when the permission is not
        // already granted.
        Assert.Equal(granted ? [] : [Android.Manifest.Permission.PostNotifications], PhoneDevice.PermissionRequests);
        // A recorded prompt shows that the fingerprint plugin was handed the activity during
        // create.
        PhoneDevice.FingerprintEnrolled = true;
        await Plugin.Fingerprint.CrossFingerprint.Current.AuthenticateAsync(new("title", "reason"));
        Assert.Single(PhoneDevice.FingerprintPrompts);
    }

    [Fact]
    public async Task Resume_reloads_the_page_once_when_the_notification_permission_changed()
    {
        await using var phone = new Phone().Launch();
        // Launch loads the page once.
        Assert.Equal(1, phone.WebView.Loads);

        PhoneDevice.GrantedPermissions.Add(Android.Manifest.Permission.PostNotifications);
        // Granting the permission between resumes makes the next resume reload the page once. A
        // further resume with no change leaves the count at two.
        phone.Activity.PerformResume();
        Assert.Equal(2, phone.WebView.Loads);

        phone.Activity.PerformResume();
        Assert.Equal(2, phone.WebView.Loads);
        Assert.Contains("snap-not-found", phone.Screen("snap-not-found"));
    }

    /// <summary>
    /// The first row keeps the address for thirty days. The second row's timeout is minus one
    /// second, so the entry has already expired when it is read and yields null.
    /// </summary>
    [Theory]
    [InlineData("30.00:00:00", "ann@example.com")]
    [InlineData("-00:00:01", null)]
    public async Task Remembered_email_is_returned_until_it_expires(string timeout, string? expected)
    {
        // The timeout is a configuration override, applied after the application starts and before
        // the storage is resolved.
        await using var phone = new Phone().Launch(false, ("client:RememberMyEmailTimeoutDays", timeout));
        var storage = phone.Get<IRememberMyEmailStorage>();

        await storage.SetAsync("ann@example.com");

        Assert.Equal(expected, await storage.GetAsync());
        // An expired entry is also deleted from secure storage, not just hidden from GetAsync.
        Assert.Equal(expected != null, await SecureStorage.Default.GetAsync("MobileRememberMyEmailStorage") != null);
    }

    [Fact]
    public async Task Unreadable_remembered_email_is_removed_and_logged_with_the_enrichers()
    {
        await using var phone = new Phone().Launch();
        // A value that is not JSON is planted under the storage's own key.
        await SecureStorage.Default.SetAsync("MobileRememberMyEmailStorage", "not json");

        // Reading it gives null instead of throwing, deletes the entry and logs one error carrying
        // the device and version properties.
        Assert.Null(await phone.Get<IRememberMyEmailStorage>().GetAsync());

        Assert.Null(await SecureStorage.Default.GetAsync("MobileRememberMyEmailStorage"));
        var logged = Assert.Single(phone.Logged, e => e.Level == LogEventLevel.Error);
        Assert.Equal("Failed to get remembered email from secure storage.", logged.MessageTemplate.Text);
        Assert.True(logged.Properties.ContainsKey("DeviceInfo") && logged.Properties.ContainsKey("AppVersionInfo"));
    }

    [Fact]
    public async Task Biometric_data_round_trips_and_is_removed()
    {
        await using var phone = new Phone().Launch(openActivity: false);
        var storage = phone.Get<IBiometricAuthenticationStorage>();
        var data = new BiometricAuthenticationData { AuthTokens = new AuthTokensResult { Key = "login-1" } };

        await storage.SetAsync(data);
        Assert.Equal(data, await storage.GetAsync());

        await storage.RemoveAsync();
        Assert.Null(await storage.GetAsync());
    }

    [Fact]
    public async Task Session_values_belong_to_the_login_that_stored_them()
    {
        await using var phone = new Phone().Launch(openActivity: false);
        var tokens = phone.Get<IAuthenticationTokenStorage>();
        var session = phone.Get<ISessionStorage>();
        var dialer = Guid.NewGuid();

        // With no login tokens stored yet, the added key is not kept.
        await session.AddDisabledSalesDialerKeyAsync(dialer);
        Assert.Empty(await session.GetDisabledSalesDialerKeysAsync());

        await tokens.SetAsync(new AuthTokensResult { Key = "login-1" });
        await session.AddDisabledSalesDialerKeyAsync(dialer);
        // Adding the same key twice still leaves one entry.
        await session.AddDisabledSalesDialerKeyAsync(dialer);
        Assert.Equal([dialer], await session.GetDisabledSalesDialerKeysAsync());

        // Switching to another login hides the first login's keys. Switching back to login-1 still
        // shows none, so storing tokens starts an empty session instead of restoring the earlier
        // one.
        await tokens.SetAsync(new AuthTokensResult { Key = "login-2" });
        Assert.Empty(await session.GetDisabledSalesDialerKeysAsync());
        await tokens.SetAsync(new AuthTokensResult { Key = "login-1" });
        Assert.Empty(await session.GetDisabledSalesDialerKeysAsync());

        var activity = new DateTime(2026, 12, 14, 9, 30, 0);
        // The activity timestamp starts unset and then round-trips unchanged.
        Assert.Null(await session.GetLastActivityTimestampAsync());
        await session.SetLastActivityTimestampAsync(activity);
        Assert.Equal(activity, await session.GetLastActivityTimestampAsync());
    }

    [Fact]
    public async Task Token_storage_keeps_tokens_in_memory_until_removed()
    {
        await using var phone = new Phone().Launch(openActivity: false);
        var tokens = phone.Get<IAuthenticationTokenStorage>();
        var login = new AuthTokensResult { Key = "login-1" };

        await tokens.SetAsync(login);
        // Setting null leaves the earlier tokens in place; only RemoveAsync clears them.
        await tokens.SetAsync(null);
        Assert.Equal(login, await tokens.GetAsync());

        await tokens.RemoveAsync();
        Assert.Null(await tokens.GetAsync());
    }

    [Fact]
    public async Task Device_preferences_keep_typed_values_and_the_version_record()
    {
        await using var phone = new Phone().Launch(openActivity: false);
        var preferences = phone.Get<ISnapDevicePreferencesStorage>();
        var record = new MobileVersionPreferencesData("1.0.0", new DateTime(2026, 12, 1, 8, 0, 0));

        // A bool and a record are stored together. The record reads back equal, the missing key
        // returns the given default 7, and after removal the record reads back as null.
        preferences.SetDevicePreferencesData("NotificationsEnabled", true);
        preferences.SetDevicePreferencesData("MobileVersion", record);

        Assert.True(preferences.GetDevicePreferencesData("NotificationsEnabled", false));
        Assert.Equal(record, preferences.GetDevicePreferencesData<MobileVersionPreferencesData>("MobileVersion"));
        Assert.Equal(7, preferences.GetDevicePreferencesData("Missing", 7));
        preferences.RemovePreferencesData("MobileVersion");
        Assert.Null(preferences.GetDevicePreferencesData<MobileVersionPreferencesData>("MobileVersion"));
    }

    [Fact]
    public async Task Secure_storage_recovers_from_an_unreadable_value_by_clearing_it()
    {
        await using var phone = new Phone().Launch(openActivity: false);
        await SecureStorage.Default.SetAsync("other", "kept until the clear");
        // A raw value is written directly into the shared-preferences file that secure storage
        // reads, bypassing its encryption.
        Android.App.Application.Context.GetSharedPreferences("snap.portal.mobile.microsoft.maui.essentials.preferences", Android.Content.FileCreationMode.Private)!
            .Edit()!.PutString("broken", "not-encrypted")!.Commit();

        // The plain GetAsync throws on this value. GetWithErrorHandlingAsync returns null instead
        // and clears the whole store, which also drops the unrelated 'other' entry.
        await Assert.ThrowsAnyAsync<Exception>(() => SecureStorage.Default.GetAsync("broken"));
        Assert.Null(await SecureStorage.Default.GetWithErrorHandlingAsync("broken"));
        Assert.Null(await SecureStorage.Default.GetAsync("other"));
    }

    /// <summary>
    /// Not enrolled gives no prompt and false. Enrolled but rejected gives one prompt and false.
    /// Enrolled and accepted gives one prompt and true.
    /// </summary>
    [Theory]
    [InlineData(false, false, false, 0)]
    [InlineData(true, false, false, 1)]
    [InlineData(true, true, true, 1)]
    public async Task Biometric_sign_in_answers_from_the_fingerprint_sensor(bool enrolled, bool accepts, bool authenticated, int prompts)
    {
        await using var phone = new Phone().Launch();
        PhoneDevice.FingerprintEnrolled = enrolled;
        PhoneDevice.FingerprintAccepts = accepts;

        Assert.Equal(authenticated, await phone.Get<IBiometricAuthenticationService>().AuthenticateAsync(CancellationToken.None));
        Assert.Equal(prompts, PhoneDevice.FingerprintPrompts.Count);
        // The prompt carries the title and fallback button text chosen by the app's biometric
        // service.
        if (prompts > 0) Assert.Equal(("Confirm biometric data", "Use PIN"), (PhoneDevice.FingerprintPrompts[0].Title, PhoneDevice.FingerprintPrompts[0].FallbackTitle));
    }

    [Fact]
    public async Task Device_provider_reads_and_drives_the_phone()
    {
        await using var phone = new Phone().Launch();
        var provider = phone.Get<ISnapDeviceProvider>();

        // Device info joins model, manufacturer, name, OS version, idiom, platform and
        // virtual-device flag into one string.
        Assert.Equal("Model: Stand-in Phone. Manufacturer: SNAP. Name: stand-in. OS Version: 14. Idiom: Phone. Platform: Android. Virtual device: True.", provider.GetDeviceInfo());
        // Notifications count as disabled until the notification permission is granted.
        Assert.Equal((SnapDevicePlatform.Android, "1.0.0", false), (provider.GetDevicePlatform(), provider.GetCurrentMobileVersion(), provider.AreDeviceNotificationsEnabled()));
        PhoneDevice.GrantedPermissions.Add(Android.Manifest.Permission.PostNotifications);
        Assert.True(provider.AreDeviceNotificationsEnabled());

        provider.ShowDeviceSettings();
        Assert.True(PhoneDevice.SettingsOpened);
        provider.CloseApplication();
        Assert.True(PhoneDevice.HasQuit);
    }

    [Fact]
    public async Task Image_choice_and_confirm_dialog_are_answered_by_the_user()
    {
        await using var phone = new Phone().Launch();
        var provider = phone.Get<ISnapDeviceProvider>();
        var dialogs = new List<string>();
        PhoneDevice.EventRecorded += dialogs.Add;

        // With no queued answer the dialog resolves to Cancel, so the image chooser returns null.
        // The first confirm takes the queued OK; the second finds the queue empty, answers Cancel
        // and returns false.
        Assert.Null(await provider.GetImageAsync());
        PhoneDevice.DialogAnswers.Enqueue("OK");
        Assert.True(await provider.DisplayConfirmAlertAsync("Delete the card?"));
        Assert.False(await provider.DisplayConfirmAlertAsync("Delete the card?"));
        PhoneDevice.EventRecorded -= dialogs.Add;

        Assert.Equal("dialog \"How would you like to upload your new image:\"  [Select Image From Phone | Cancel]: Cancel", dialogs[0]);
        // Confirm alerts have an empty title and OK and Cancel buttons. The image chooser offers
        // one option besides Cancel.
        Assert.Equal("dialog \"\" Delete the card? [OK | Cancel]: OK", dialogs[1]);
    }
}
