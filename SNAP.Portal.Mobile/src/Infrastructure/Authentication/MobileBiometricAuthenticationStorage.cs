/*
 * Keeps biometric login data as a JSON string in platform secure storage under one fixed key.
 * Reads deserialize that string; any failure while reading deletes the entry and logs it, so
 * callers just see null, the same as when nothing was stored.
 */
using System.Text.Json;
using SNAP.Portal.Infrastructure.Authentication;
using SNAP.Portal.Infrastructure.Logging;
using SNAP.Portal.Mobile.Helpers;

namespace SNAP.Portal.Mobile.Infrastructure.Authentication;

public class MobileBiometricAuthenticationStorage : IBiometricAuthenticationStorage
{
    const string JwtBiometricsTokenData = "biometrics_auth_tokens";
    private readonly IAppLogger _appLogger;

    public MobileBiometricAuthenticationStorage(IAppLogger appLogger)
    {
        _appLogger = appLogger;
    }

    public Task SetAsync(BiometricAuthenticationData data)
    {
        // Each call overwrites whatever was stored under the key before.
        return SecureStorage.Default.SetAsync(JwtBiometricsTokenData, JsonSerializer.Serialize(data));
    }

    public async Task<BiometricAuthenticationData?> GetAsync()
    {
        try
        {
            string? tokens = await SecureStorageHelper.GetWithErrorHandlingAsync(SecureStorage.Default, JwtBiometricsTokenData);
            // A null string means no entry exists, which is returned as null without
            // deserializing.
            return tokens is null ? null : JsonSerializer.Deserialize<BiometricAuthenticationData>(tokens);
         
        }
        catch(Exception exception)
        {
            // Deleting the unreadable entry stops every later read from failing the same way.
            await RemoveAsync();
            _appLogger.Log("Failed to get biometrics from secure storage.", exception, Serilog.Events.LogEventLevel.Error);
            return null;
        }
    }

    public Task RemoveAsync()
    {
        SecureStorage.Default.Remove(JwtBiometricsTokenData);
        return Task.CompletedTask;
    }
}
