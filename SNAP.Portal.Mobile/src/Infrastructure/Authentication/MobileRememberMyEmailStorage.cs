/*
 * Remembers one email address in secure storage, keyed by the class name, together with an expiry
 * time computed when it is saved. Reading returns the email only before that time; an expired,
 * undeserializable or unreadable entry is deleted and null is returned.
 */
using Microsoft.Maui.Storage;
using Microsoft.Extensions.Configuration;
using SNAP.Portal.Infrastructure.Authentication;
using SNAP.Portal.Infrastructure.Logging;
using System.Text.Json;
using SNAP.Portal.Mobile.Helpers;

namespace SNAP.Portal.Mobile.Infrastructure.Authentication;

public class MobileRememberMyEmailStorage : IRememberMyEmailStorage
{
    private readonly IAppLogger _appLogger;
    private readonly TimeSpan _rememberMyEmailTimeoutDays;

    public MobileRememberMyEmailStorage(IAppLogger appLogger, IConfiguration configuration)
    {
        _appLogger = appLogger;
        // The value binds as a TimeSpan, so "30" or "30.00:00:00" both mean 30 days. A missing key
        // gives TimeSpan.Zero, which makes every saved email already expired on the next read.
        _rememberMyEmailTimeoutDays = configuration.GetValue<TimeSpan>("client:RememberMyEmailTimeoutDays");
    }

    public Task SetAsync(string email)
    {
        // Expiry uses local time and is reset on every save. Saved at 10:00 with a 30-day timeout,
        // the email is returned until 10:00 thirty days later.
        var loginInfo = new RememberMyEmailData(email, DateTime.Now.Add(_rememberMyEmailTimeoutDays));
        return SecureStorage.Default.SetAsync(nameof(MobileRememberMyEmailStorage), JsonSerializer.Serialize(loginInfo));
    }

    public async Task<string?> GetAsync()
    {
        try
        {
            string? loginInfoData = await SecureStorageHelper.GetWithErrorHandlingAsync(SecureStorage.Default, nameof(MobileRememberMyEmailStorage));
            if (loginInfoData is null)
            {
                return null;
            }

            RememberMyEmailData? loginData = JsonSerializer.Deserialize<RememberMyEmailData>(loginInfoData);
            // If deserialization yields null, the MinValue fallback makes the entry count as
            // expired, so it is removed instead of returning null while leaving it behind.
            if (DateTime.Now > (loginData?.RememberedEmailExipiryDate ?? DateTime.MinValue))
            {
                await RemoveAsync();
                return null;
            }

            return loginData?.Email;
        }
        catch (Exception exception)
        {
            await RemoveAsync();
            _appLogger.Log("Failed to get remembered email from secure storage.", exception, Serilog.Events.LogEventLevel.Error);
            return null;
        }
    }

    public Task RemoveAsync()
    {
        SecureStorage.Default.Remove(nameof(MobileRememberMyEmailStorage));
        return Task.CompletedTask;
    }
}
