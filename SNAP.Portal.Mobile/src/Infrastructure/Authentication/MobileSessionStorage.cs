/*
 * Stores session data on the device through MAUI SecureStorage, with every read going through the
 * error-handling helper. The last-activity timestamp is kept as plain JSON. The disabled sales
 * dialer keys are wrapped in a SessionValue tagged with the current authentication token's Key. A
 * tag that does not match the current token makes the stored value count as absent, so these
 * values last only for one login session.
 */
using Serilog.Events;
using SNAP.Portal.Infrastructure.Authentication;
using SNAP.Portal.Infrastructure.Logging;
using SNAP.Portal.Mobile.Helpers;
using System.Text.Json;

namespace SNAP.Portal.Mobile.Infrastructure.Authentication;

internal class MobileSessionStorage : ISessionStorage
{
    private const string LastActivityTimestampKey = "MobileSessionActivityStorage";
    private const string DisabledSalesDialersKey = "DisabledSalesDialers";
    private readonly IAuthenticationTokenStorage _authenticationTokenStorage;
    private readonly IAppLogger _appLogger;

    public MobileSessionStorage(
        IAuthenticationTokenStorage authenticationTokenStorage,
        IAppLogger appLogger)
    {
        _authenticationTokenStorage = authenticationTokenStorage;
        _appLogger = appLogger;
    }

    public async Task<DateTime?> GetLastActivityTimestampAsync()
    {
        var outValue = await SecureStorage.Default.GetWithErrorHandlingAsync(LastActivityTimestampKey);
        // An empty or missing entry yields null rather than a deserialization error.
        return string.IsNullOrEmpty(outValue) ? null : JsonSerializer.Deserialize<DateTime?>(outValue);
    }

    public Task SetLastActivityTimestampAsync(DateTime activityDateTime)
    {
        return SecureStorage.Default.SetAsync(LastActivityTimestampKey, JsonSerializer.Serialize(activityDateTime));
    }

    public Task<HashSet<Guid>> GetDisabledSalesDialerKeysAsync()
    {
        return GetSessionValueAsync<HashSet<Guid>>(DisabledSalesDialersKey);
    }

    /// <summary>
    /// This read-modify-write always starts from an empty set when the stored value is missing,
    /// stale or unreadable. Adding a key that is already present leaves the set unchanged.
    /// </summary>
    public async Task AddDisabledSalesDialerKeyAsync(Guid salesDialerKey)
    {
        var disabledSalesDialers = await GetDisabledSalesDialerKeysAsync();
        disabledSalesDialers.Add(salesDialerKey);
        await SetSessionValueAsync(DisabledSalesDialersKey, disabledSalesDialers);
    }

    /// <summary>
    /// Falls back to a new T when the entry is empty, when no tokens exist, when the token key
    /// differs, or when any exception occurs. Only the key-mismatch case deletes the stored entry.
    /// </summary>
    private async Task<T> GetSessionValueAsync<T>(string key)
        where T : new()
    {
        try
        {
            var outValue = await SecureStorage.Default.GetWithErrorHandlingAsync(key);
            if (string.IsNullOrEmpty(outValue))
            {
                return new T();
            }

            var sessionValue = JsonSerializer.Deserialize<SessionValue<T>>(outValue);
            var authTokens = await _authenticationTokenStorage.GetAsync();
            if(authTokens == null)
            {
                return new T();
            }

            var authTokenKey = authTokens.Key;
            // A stored value from an earlier login carries a different key and is removed, so the
            // next write starts fresh.
            if (sessionValue?.AuthTokenKey != authTokenKey)
            {
                SecureStorage.Default.Remove(key);
                return new T();
            }

            return sessionValue.Value;
        }
        catch (Exception ex)
        {
            _appLogger.Log("Exception occurred on MobileSessionStorage GetSessionValueAsync", ex, LogEventLevel.Error);
            return new T();
        }
    }

    /// <summary>
    /// When no authentication tokens exist, nothing is written and the call returns without error.
    /// </summary>
    private async Task SetSessionValueAsync<T>(string key, T value)
    {
        var authTokens = await _authenticationTokenStorage.GetAsync();
        if (authTokens == null)
        {
            return;
        }

        var sessionValue = new SessionValue<T>(authTokens.Key, value);
        await SecureStorage.Default.SetAsync(key, JsonSerializer.Serialize(sessionValue));
    }
}
