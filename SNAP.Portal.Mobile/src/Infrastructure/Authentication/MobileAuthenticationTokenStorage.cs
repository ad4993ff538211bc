/*
 * Holds authentication tokens in a field of this instance only. Nothing is persisted, so tokens
 * last only as long as this object does.
 */
using SNAP.Portal.Infrastructure.Authentication;

namespace SNAP.Portal.Mobile.Infrastructure.Authentication;

public class MobileAuthenticationTokenStorage : IAuthenticationTokenStorage
{
    private AuthTokensResult? _sessionStorageData = null;

    public Task SetAsync(AuthTokensResult? data)
    {
        // A null argument is ignored rather than clearing the field, so clearing must go through
        // RemoveAsync.
        if (data != null)
        {
            _sessionStorageData = data;
        }

        return Task.CompletedTask;
    }

    public Task<AuthTokensResult?> GetAsync()
    {
        return Task.FromResult(_sessionStorageData);
    }

    public Task RemoveAsync()
    {
        _sessionStorageData = null;
        return Task.CompletedTask;
    }
}
