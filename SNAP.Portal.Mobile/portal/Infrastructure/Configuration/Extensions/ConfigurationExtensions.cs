using Microsoft.Extensions.Configuration;

namespace SNAP.Portal.Infrastructure.Configuration.Extensions;

public static class ConfigurationExtensions
{
    public static AppStoreSettings GetAppStoreSettings(this IConfiguration configuration)
    {
        return configuration.GetSection("AppStore").Get<AppStoreSettings>() ?? new AppStoreSettings();
    }
}

public record AppStoreSettings
{
    public string Url { get; init; } = string.Empty;

    /// <summary>
    /// How long a dismissed update prompt stays hidden for the same version.
    /// </summary>
    public TimeSpan UpgradeAppMessageOccurance { get; init; }
}
