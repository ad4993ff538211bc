/*
 * Adds no behaviour of its own; it passes the authentication service and state provider straight
 * to SnapContextProviderBase.
 */
using SNAP.Portal.Infrastructure.Authentication;
using SNAP.Portal.Infrastructure.ContextProviders;

namespace SNAP.Portal.Mobile.Infrastructure.ContextProviders;

public class MobileSnapContextProvider : SnapContextProviderBase
{
    public MobileSnapContextProvider(IAuthenticationService authenticationService, SnapAuthenticationStateProvider snapAuthenticationStateProvider) : base(authenticationService, snapAuthenticationStateProvider)
    {
    }
}
