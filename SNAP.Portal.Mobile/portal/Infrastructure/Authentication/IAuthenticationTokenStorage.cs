namespace SNAP.Portal.Infrastructure.Authentication;

/// <summary>
/// Holds the tokens of the current login.
/// </summary>
public interface IAuthenticationTokenStorage
{
    Task SetAsync(AuthTokensResult? data);

    Task<AuthTokensResult?> GetAsync();

    Task RemoveAsync();
}

public record AuthTokensResult
{
    /// <summary>
    /// Identifies the login the tokens belong to.
    /// </summary>
    public string Key { get; init; } = string.Empty;
}
