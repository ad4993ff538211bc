/*
 * Gives shared portal code access to phone features: a device description string, picking or
 * capturing an image, platform and app version, quitting, Android notification status, the
 * settings screen and a confirm dialog. Dialogs are shown on the first window's page. When there
 * is no page, image selection returns null and the confirm dialog returns false without showing
 * anything. PortalWebContext is not supported on mobile.
 */
using System.IO;
using AndroidX.Core.App;
using SNAP.Portal.Components.Forms.SnapLabelledInputFile;
using SNAP.Portal.Infrastructure.Device;
using SNAP.Portal.Infrastructure.Logging;
using Microsoft.Maui.Devices;
using Microsoft.Maui.ApplicationModel;

namespace SNAP.Portal.Mobile.Infrastructure.Device;

public class MobileSnapDeviceProvider : ISnapDeviceProvider
{
    private readonly IAppLogger _appLogger;

    public MobileSnapDeviceProvider(IAppLogger appLogger)
    {
        _appLogger = appLogger;
    }

    /// <summary>
    /// Both getting and setting throw, so mobile callers must never touch this property.
    /// </summary>
    public PortalWebContext PortalWebContext
    {
        get => throw new NotSupportedException();
        set => throw new NotSupportedException();
    }

    public string GetDeviceInfo()
    {
        // Unknown device types are reported as not virtual.
        bool isVirtual = DeviceInfo.Current.DeviceType switch
        {
            DeviceType.Virtual => true,
            DeviceType.Physical => false,
            _ => false
        };

        string deviceInfo = $"Model: {DeviceInfo.Current.Model}. " +
            $"Manufacturer: {DeviceInfo.Current.Manufacturer}. " +
            $"Name: {DeviceInfo.Current.Name}. " +
            $"OS Version: {DeviceInfo.Current.VersionString}. " +
            $"Idiom: {DeviceInfo.Current.Idiom}. " +
            $"Platform: {DeviceInfo.Current.Platform}. " +
            $"Virtual device: {isVirtual}.";

        return deviceInfo;
    }

    public async Task<SnapInputFile?> GetImageAsync()
    {
        // Null when there is no application or window, which later turns every branch into a null
        // result.
        Page? page = Application.Current?.Windows.FirstOrDefault()?.Page;

        string cancel = "Cancel";
        string gallery = "Select Image From Phone";
        string camera = "Take Picture";

        // The camera button is passed as null when capture is unsupported. The result is the
        // tapped button's label, the cancel label, or null.
        string? result = page is not null
            ? await page.DisplayActionSheet(
            "How would you like to upload your new image:",
            cancel,
            null,
            MediaPicker.Default.IsCaptureSupported ? camera : null,
            gallery)
            : null;

        FileResult? mediaResult = null;
        try
        {
            // Chosen actions are recognised by comparing against the same label strings, so labels
            // and comparisons must change together. Cancel or a missing page matches neither
            // branch and leaves mediaResult null.
            if (result == gallery)
            {
                mediaResult = await MediaPicker.Default.PickPhotoAsync();
            }
            else if (result == camera)
            {
                mediaResult = await MediaPicker.Default.CapturePhotoAsync();
            }            
        }
        catch (Exception ex)
        {
            // Any picker or camera failure is logged and shown to the user when a page exists,
            // then reported as no image.
            _appLogger.Log("Error when trying to load image on mobile app.", ex, Serilog.Events.LogEventLevel.Error);

            if (page is not null)
            {
                await page.DisplayAlert("Sorry about that.", "Something's gone wrong loading the image.", "Ok");
            }            

            return null;
        }

        // Reached when the user cancels the action sheet or the picker itself.
        if (mediaResult is null)
        {
            return null;
        }

        // Stream doesn't have ContentType property. However, stream is only used but allows us to copy the data to memory stream which we need.
        await using Stream fileStream = await mediaResult.OpenReadAsync();
        // The whole image is buffered in memory, since SnapInputFile takes a byte array.
        await using MemoryStream ms = new MemoryStream();
        await fileStream.CopyToAsync(ms);
        byte[] bytes = ms.ToArray();
        // Normalises the MIME type: "jpeg" becomes "image/jpeg", while "image/png" is kept as is.
        string contentType = mediaResult.ContentType.StartsWith("image/")
            ? mediaResult.ContentType
            : $"image/{mediaResult.ContentType}";

        return new SnapInputFile(mediaResult.FileName, contentType, bytes);
    }

    public SnapDevicePlatform GetDevicePlatform()
    {
        // Every platform other than Android is reported as iOS.
        return DeviceInfo.Platform == DevicePlatform.Android ? SnapDevicePlatform.Android : SnapDevicePlatform.IOS;
    }

    public string GetCurrentMobileVersion()
    {
        return AppInfo.Current.VersionString;
    }

    public void CloseApplication()
    {
        // Assumes an application instance exists; a null Application.Current throws here.
        Application.Current!.Quit();
    }

    public bool AreDeviceNotificationsEnabled()
    {
        // Uses the Android current activity and AndroidX notification manager, so this method
        // depends on an activity being available.
        var context = Microsoft.Maui.ApplicationModel.Platform.CurrentActivity;
        var notificationManager = NotificationManagerCompat.From(context);
        return notificationManager.AreNotificationsEnabled();
    }

    public void ShowDeviceSettings()
    {
        AppInfo.ShowSettingsUI();
    }

    public Task<bool> DisplayConfirmAlertAsync(string message)
    {
        Page? page = Application.Current?.Windows.FirstOrDefault()?.Page;
        if (page is null)
        {
            return Task.FromResult(false);
        }

        // Resolves to true for OK and false for Cancel; the alert has an empty title.
        return page.DisplayAlert(string.Empty, message, "OK", "Cancel");
    }
}
