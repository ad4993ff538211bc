/*
 * Supplies the Android HTTP handler with a custom server-certificate check. A certificate issued
 * by CN=localhost is accepted only for local requests: loopback, the computer IP from the assembly
 * attribute, or a host starting with one of the listed prefixes. Any other certificate passes only
 * with no SSL policy errors.
 */
using System.Reflection;
using Xamarin.Android.Net;

namespace SNAP.Portal.Mobile.Infrastructure.Configuration;

public class HttpsClientHandlerService
{
    public HttpMessageHandler GetPlatformMessageHandler()
    {
        var handler = new AndroidMessageHandler()
        {
            ServerCertificateCustomValidationCallback = (message, cert, chain, errors) =>
            {
                bool isLocalRequest = message.RequestUri is not null
                    && (message.RequestUri.IsLoopback
                        || message.RequestUri.Host == Assembly.GetExecutingAssembly().GetCustomAttribute<CustomComputerIpAttribute>()?.CustomComputerIp
                        || AllowedLocalHostIps.Any(ip => message.RequestUri.Host.StartsWith(ip)));

                // The localhost issuer and a local target must both hold. A localhost certificate
                // from another host falls through to normal validation.
                if (cert != null && cert.Issuer.Equals("CN=localhost") && isLocalRequest)
                {
                    return true;
                }

                // Outside the local case, only a chain with no policy errors is accepted.
                return errors == System.Net.Security.SslPolicyErrors.None;
            }
        };

        return handler;
    }

    // Do not remove. Required for local development testing.
    readonly List<string> AllowedLocalHostIps = new List<string>()
    {
        "10.10.100.",
        "172.16.3.",
        "172.16.4."
    };
}
