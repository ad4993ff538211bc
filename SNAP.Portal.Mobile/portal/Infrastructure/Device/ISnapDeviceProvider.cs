using SNAP.Portal.Components.Forms.SnapLabelledInputFile;

namespace SNAP.Portal.Infrastructure.Device;

public interface ISnapDeviceProvider
{
    PortalWebContext PortalWebContext { get; set; }

    string? GetDeviceInfo();

    Task<SnapInputFile?> GetImageAsync();

    SnapDevicePlatform GetDevicePlatform();

    string GetCurrentMobileVersion();

    void CloseApplication();

    bool AreDeviceNotificationsEnabled();

    void ShowDeviceSettings();

    Task<bool> DisplayConfirmAlertAsync(string message);
}

public interface ISnapDevicePreferencesStorage
{
    void SetDevicePreferencesData<T>(string key, T data);

    /// <summary>
    /// Returns the default value if one is not set.
    /// </summary>
    T GetDevicePreferencesData<T>(string key, T defaultValue = default!);

    void RemovePreferencesData(string key);
}

public record MobileVersionPreferencesData(string Version, DateTime LastApperance);

public enum SnapDevicePlatform
{
    Android,
    IOS
}

/// <summary>
/// The browser's context; a native app has none.
/// </summary>
public class PortalWebContext
{
}
