// Stand-in for Plugin.Fingerprint: the phone's fingerprint sensor answers as PhoneDevice says.
using Android.App;
using Android.StandIn;
using Plugin.Fingerprint.Abstractions;

namespace Plugin.Fingerprint.Abstractions
{
    public class AuthenticationRequestConfiguration
    {
        public AuthenticationRequestConfiguration(string title, string reason)
        {
            Title = title;
            Reason = reason;
        }

        public string Title { get; }

        public string Reason { get; }

        public bool AllowAlternativeAuthentication { get; set; }

        public string? CancelTitle { get; set; }

        public string? FallbackTitle { get; set; }
    }

    /// <summary>
    /// Only Authenticated is kept; the plugin's result also carries a status and an error message.
    /// </summary>
    public class FingerprintAuthenticationResult
    {
        public bool Authenticated { get; init; }
    }

    public interface IFingerprint
    {
        Task<bool> IsAvailableAsync(bool allowAlternativeAuthentication = false);

        Task<FingerprintAuthenticationResult> AuthenticateAsync(AuthenticationRequestConfiguration authRequestConfig, CancellationToken cancellationToken = default);
    }
}

namespace Plugin.Fingerprint
{
    public static class CrossFingerprint
    {
        private static Func<Activity>? _activityResolver;

        public static IFingerprint Current { get; } = new Sensor();

        public static void SetCurrentActivityResolver(Func<Activity> resolver) => _activityResolver = resolver;

        private class Sensor : IFingerprint
        {
            public Task<bool> IsAvailableAsync(bool allowAlternativeAuthentication = false) =>
                Task.FromResult(PhoneDevice.FingerprintEnrolled || (allowAlternativeAuthentication && PhoneDevice.DeviceLockSet));

            /// <summary>
            /// The prompt is shown over the current activity, so one must have been handed in.
            /// </summary>
            public Task<FingerprintAuthenticationResult> AuthenticateAsync(AuthenticationRequestConfiguration authRequestConfig, CancellationToken cancellationToken = default)
            {
                var activity = _activityResolver?.Invoke() ?? throw new InvalidOperationException("No activity to show the fingerprint prompt over.");
                PhoneDevice.Record($"fingerprint prompt on {activity.GetType().Name}: {authRequestConfig.Title} {authRequestConfig.Reason}", () => PhoneDevice.FingerprintPrompts.Add(authRequestConfig));
                // Answers at once from PhoneDevice.FingerprintAccepts with no user involved, and
                // the cancellation token is ignored.
                return Task.FromResult(new FingerprintAuthenticationResult { Authenticated = PhoneDevice.FingerprintAccepts });
            }
        }
    }
}
