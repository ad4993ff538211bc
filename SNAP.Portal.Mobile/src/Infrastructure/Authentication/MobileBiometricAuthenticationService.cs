/*
 * Shows a biometric prompt through the fingerprint plugin and reports whether the user passed it.
 * Availability is checked first, so on a device without usable biometrics the call returns false
 * and no dialog appears.
 */
using Plugin.Fingerprint.Abstractions;
using SNAP.Portal.Infrastructure.Authentication;

namespace SNAP.Portal.Mobile.Infrastructure.Authentication;

public class MobileBiometricAuthenticationService : IBiometricAuthenticationService
{
    private readonly IFingerprint _fingerprint;

    public MobileBiometricAuthenticationService(IFingerprint fingerprint)
    {
        _fingerprint = fingerprint;
    }

    public async Task<bool> AuthenticateAsync(CancellationToken cancellationToken)
    {
        var isAvailable = await IsAvailableAsync();
        if (!isAvailable)
        {
            return false;
        }

        // AllowAlternativeAuthentication enables the fallback button labelled by FallbackTitle.
        var dialogConfiguration = new AuthenticationRequestConfiguration("Confirm biometric data", "to continue login")
        {
            AllowAlternativeAuthentication = true,
            CancelTitle = "Cancel",
            FallbackTitle = "Use PIN"
        };

        //in case of password fallback
        var authResult = await _fingerprint.AuthenticateAsync(dialogConfiguration, cancellationToken);

        // Cancel, failure and fallback refusal all come back as false; the detailed result status
        // is dropped.
        return authResult.Authenticated;
    }

    /// <summary>
    /// The true argument asks for availability with alternative authentication allowed, matching
    /// the dialog configuration above.
    /// </summary>
    public Task<bool> IsAvailableAsync() => _fingerprint.IsAvailableAsync(true);
}
