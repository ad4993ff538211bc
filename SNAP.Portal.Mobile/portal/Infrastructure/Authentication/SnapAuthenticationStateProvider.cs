/*
 * Reads the token storage each time Blazor asks for state, with no cached copy. Stored tokens
 * yield a principal whose NameIdentifier claim is the token key.
 */
using System.Security.Claims;
using Microsoft.AspNetCore.Components.Authorization;

namespace SNAP.Portal.Infrastructure.Authentication;

public interface IAuthenticationService
{
}

/// <summary>
/// The user is signed in while the token storage holds tokens.
/// </summary>
public class SnapAuthenticationStateProvider : AuthenticationStateProvider
{
    private readonly IAuthenticationTokenStorage _authenticationTokenStorage;

    public SnapAuthenticationStateProvider(IAuthenticationTokenStorage authenticationTokenStorage)
    {
        _authenticationTokenStorage = authenticationTokenStorage;
    }

    public override async Task<AuthenticationState> GetAuthenticationStateAsync()
    {
        var tokens = await _authenticationTokenStorage.GetAsync();
        // Naming an authentication type makes IsAuthenticated true, and the empty identity has
        // none, so it counts as signed out.
        var identity = tokens == null
            ? new ClaimsIdentity()
            : new ClaimsIdentity([new Claim(ClaimTypes.NameIdentifier, tokens.Key)], "Snap");
        return new AuthenticationState(new ClaimsPrincipal(identity));
    }
}
