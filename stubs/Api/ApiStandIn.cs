// Stand-in for the back-end API: the mobile version check and the site-under-maintenance check, on
// HTTPS at 127.0.0.1 with a self-signed CN=localhost certificate that it makes at start. It answers
// from its settings (appsettings.json, reread when it changes, or the command line).
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using SNAP.API.Contracts.Endpoints.Mobile.GetMobileVersion;
using SNAP.API.Contracts.Endpoints.Sites.GetSiteUnderMaintenance;

namespace SNAP.API.StandIn;

public static class ApiStandIn
{
    public static WebApplication Create(string[] args)
    {
        var builder = WebApplication.CreateBuilder(args);
        var port = builder.Configuration.GetValue("Port", 7150);
        builder.WebHost.ConfigureKestrel(kestrel => kestrel.Listen(IPAddress.Loopback, port, listen => listen.UseHttps(CreateCertificate())));

        var app = builder.Build();
        app.MapGet("/api/mobile/version", (string? currentVersion, IConfiguration configuration) =>
        {
            var response = Decide(new GetMobileVersionRequest { CurrentVersion = currentVersion }, configuration.GetSection("MobileVersion"));
            return response == null ? Results.NoContent() : Results.Ok(response);
        });
        app.MapGet("/api/sites/under-maintenance", (IConfiguration configuration) =>
            new GetSiteUnderMaintenanceResponse { IsUnderMaintenance = configuration.GetValue<bool>("Site:UnderMaintenance") });
        return app;
    }

    /// <summary>
    /// Below the minimum version the app may not be used; below the latest it is told that an
    /// update exists; else there is nothing to say.
    /// </summary>
    private static GetMobileVersionResponse? Decide(GetMobileVersionRequest request, IConfigurationSection settings)
    {
        var current = Version.Parse(request.CurrentVersion ?? "0.0");
        if (current < Version.Parse(settings["MinimumVersion"] ?? "0.0"))
        {
            return new GetMobileVersionResponse { PreventUse = true, Message = settings["MinimumVersionMessage"] };
        }
        if (current < Version.Parse(settings["LatestVersion"] ?? "0.0"))
        {
            return new GetMobileVersionResponse { PreventUse = false, Message = settings["LatestVersionMessage"] };
        }
        return null;
    }

    private static X509Certificate2 CreateCertificate()
    {
        using var rsa = RSA.Create(2048);
        var request = new CertificateRequest("CN=localhost", rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
        var names = new SubjectAlternativeNameBuilder();
        names.AddDnsName("localhost");
        names.AddIpAddress(IPAddress.Loopback);
        request.CertificateExtensions.Add(names.Build());
        return request.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddYears(1));
    }
}
