/*
 * Holds, for derived context providers, the authentication service and the authentication state
 * provider passed to the constructor, in readonly protected fields that are set once; the
 * interface declares no members.
 */
using SNAP.Portal.Infrastructure.Authentication;

namespace SNAP.Portal.Infrastructure.ContextProviders;

public interface ISnapContextProvider
{
}

public abstract class SnapContextProviderBase : ISnapContextProvider
{
    protected readonly IAuthenticationService _authenticationService;
    protected readonly SnapAuthenticationStateProvider _snapAuthenticationStateProvider;

    protected SnapContextProviderBase(IAuthenticationService authenticationService, SnapAuthenticationStateProvider snapAuthenticationStateProvider)
    {
        _authenticationService = authenticationService;
        _snapAuthenticationStateProvider = snapAuthenticationStateProvider;
    }
}
