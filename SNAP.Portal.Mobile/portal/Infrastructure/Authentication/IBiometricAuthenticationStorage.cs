/*
 * Keeps saving, loading and clearing biometric sign-in data apart from the service that reports
 * whether biometrics are usable and runs the check, which takes a cancellation token.
 */
namespace SNAP.Portal.Infrastructure.Authentication;

public interface IBiometricAuthenticationStorage
{
    Task SetAsync(BiometricAuthenticationData data);

    Task<BiometricAuthenticationData?> GetAsync();

    Task RemoveAsync();
}

/// <summary>
/// The tokens that a biometric sign-in restores.
/// </summary>
public record BiometricAuthenticationData
{
    public AuthTokensResult? AuthTokens { get; init; }
}

public interface IBiometricAuthenticationService
{
    Task<bool> AuthenticateAsync(CancellationToken cancellationToken);

    Task<bool> IsAvailableAsync();
}
