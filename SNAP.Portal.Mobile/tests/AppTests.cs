/*
 * Drives whole app launches against a Phone and its local API server. Server settings such as
 * MobileVersion:MinimumVersion, MobileVersion:LatestVersion or Site:UnderMaintenance are passed as
 * command-line arguments. The tests then check the rendered HTML, the captured log events, stored
 * preferences and service results. The version tests follow the update prompt from the server's
 * verdict through the mediator query to the dismissal record kept in device preferences. The last
 * test gives a self-signed certificate to the HTTPS handler's validation callback.
 */
using System.Net;
using System.Net.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Android.StandIn;
using MediatR;
using Microsoft.Maui.Storage;
using Serilog.Events;
using SNAP.Portal.Infrastructure.Device;
using SNAP.Portal.Infrastructure.Logging;
using SNAP.Portal.Mobile.Components.Shared;
using SNAP.Portal.Mobile.Infrastructure.Configuration;
using SNAP.Portal.Services;

namespace SNAP.Portal.Mobile.Tests;

public class AppTests
{
    [Fact]
    public async Task Start_renders_main_and_logs_with_device_and_version_enrichers()
    {
        await using var phone = new Phone().Launch();

        // Screen waits up to ten seconds for the marker. With default server settings no update or
        // maintenance notice comes first, so the not-found page renders.
        Assert.Contains("Page Not Found", phone.Screen("snap-not-found"));
        phone.Get<IAppLogger>().Log("hello", null, LogEventLevel.Information);

        var logged = Assert.Single(phone.Logged);
        // String properties render quoted through ToString, hence the surrounding double quotes in
        // the expected values.
        Assert.StartsWith("\"Model: Stand-in Phone.", logged.Properties["DeviceInfo"].ToString());
        Assert.Equal("\"1.0.0\"", logged.Properties["AppVersionInfo"].ToString());
    }

    [Fact]
    public async Task Update_required_closes_the_app()
    {
        await using var phone = new Phone("--MobileVersion:MinimumVersion=2.0").Launch();

        Assert.Contains("Update Required", phone.Screen("Update Required"));
        Assert.True(phone.WebView.TapButton("Close"));
        Assert.True(PhoneDevice.HasQuit);
    }

    [Fact]
    public async Task Update_available_is_dismissed_until_the_interval_has_passed()
    {
        await using var phone = new Phone("--MobileVersion:LatestVersion=1.1").Launch();

        Assert.Contains("Update Available", phone.Screen("Update Available"));
        Assert.True(phone.WebView.TapButton("Proceed to Log In"));
        Assert.Contains("snap-not-found", phone.Screen("snap-not-found"));
        // Proceeding stores a dismissal record under the MobileVersion key, holding the installed
        // version 1.0.0.
        Assert.Equal("1.0.0", phone.Get<ISnapDevicePreferencesStorage>().GetDevicePreferencesData<MobileVersionPreferencesData>("MobileVersion")!.Version);

        // A second Launch reuses this Phone's data folder, so the dismissal is still found and the
        // prompt is skipped.
        phone.Launch();
        Assert.DoesNotContain("Update Available", phone.Screen("snap-not-found"));
    }

    /// <summary>
    /// Dismissing the installed version one hour ago gives no prompt. A dismissal of an older
    /// version prompts again, and so does one made twenty-five hours ago. So the waiting interval
    /// ends somewhere between one and twenty-five hours.
    /// </summary>
    [Theory]
    [InlineData("1.0.0", -1, false)]
    [InlineData("0.9.0", -1, true)]
    [InlineData("1.0.0", -25, true)]
    public async Task Version_check_skips_the_prompt_only_for_a_recent_dismissal_of_this_version(string dismissedVersion, int hoursAgo, bool prompts)
    {
        // No activity is created and no page renders, so the check is run directly through the
        // mediator query below.
        await using var phone = new Phone("--MobileVersion:LatestVersion=1.1").Launch(openActivity: false);
        var preferences = phone.Get<ISnapDevicePreferencesStorage>();
        preferences.SetDevicePreferencesData("MobileVersion", new MobileVersionPreferencesData(dismissedVersion, DateTime.Now.AddHours(hoursAgo)));

        var model = await phone.Get<IMediator>().Send(new UpgradeMobileVersion.Query());

        Assert.Equal(prompts, model != null);
        if (prompts) Assert.Equal("https://play.google.com/store/apps/details?id=snap.portal.mobile", model!.AppStoreUrl);
    }

    [Fact]
    public async Task Version_check_drops_the_dismissal_when_the_app_is_up_to_date()
    {
        await using var phone = new Phone().Launch(openActivity: false);
        var preferences = phone.Get<ISnapDevicePreferencesStorage>();
        // Default settings make the installed 1.0.0 current, so the query returns null and also
        // deletes the stale dismissal record.
        preferences.SetDevicePreferencesData("MobileVersion", new MobileVersionPreferencesData("1.0.0", DateTime.Now.AddDays(-2)));

        Assert.Null(await phone.Get<IMediator>().Send(new UpgradeMobileVersion.Query()));
        Assert.Null(preferences.GetDevicePreferencesData<MobileVersionPreferencesData>("MobileVersion"));
    }

    [Theory]
    [InlineData("true", "Under Maintenance")]
    [InlineData("false", "snap-not-found")]
    public async Task Maintenance_gate_shows_its_notice_only_while_the_api_says_so(string underMaintenance, string shown)
    {
        await using var phone = new Phone($"--Site:UnderMaintenance={underMaintenance}").Launch();

        var screen = phone.Screen(shown);
        Assert.Contains(shown, screen);
        // The not-found marker must be absent while under maintenance, so the notice replaces the
        // page rather than sitting beside it.
        Assert.Equal(underMaintenance == "false", screen.Contains("snap-not-found"));
    }

    [Theory]
    [InlineData("1.1.0", null)]
    [InlineData("1.0.5", "A new version of the app is available.")]
    [InlineData("0.5.0", "This version of the app is no longer supported. Please update to continue.")]
    public async Task Api_stand_in_decides_the_version_through_the_apps_web_client(string version, string? message)
    {
        // With minimum 1.0.0 and latest 1.1.0, version 1.1.0 gets a null response and 1.0.5 gets
        // the optional-update message. Version 0.5.0 is below the minimum and also gets PreventUse
        // set.
        await using var phone = new Phone("--MobileVersion:MinimumVersion=1.0.0", "--MobileVersion:LatestVersion=1.1.0").Launch(openActivity: false);

        var response = await phone.Get<IWebApiClient>().GetMobileVersionAsync(version, CancellationToken.None);

        Assert.Equal(message, response?.Message);
        Assert.Equal(version == "0.5.0", response?.PreventUse ?? false);
    }

    [Theory]
    [InlineData("CN=localhost", "https://127.0.0.1/", true)]
    [InlineData("CN=localhost", "https://localhost/", true)]
    [InlineData("CN=localhost", "https://snap.example.com/", false)]
    [InlineData("CN=localhost", "https://192.0.2.10/", false)]
    [InlineData("CN=attacker", "https://127.0.0.1/", false)]
    public void Local_certificate_is_trusted_only_on_loopback(string subject, string url, bool trusted)
    {
        using var rsa = RSA.Create(2048);
        using var certificate = new CertificateRequest(subject, rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1)
            .CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddDays(1));
        var handler = (HttpClientHandler)new HttpsClientHandlerService().GetPlatformMessageHandler();

        // A chain error is what a self-signed certificate produces, so a true result shows the
        // callback overriding it.
        var accepted = handler.ServerCertificateCustomValidationCallback!(new HttpRequestMessage(HttpMethod.Get, url), certificate, null, SslPolicyErrors.RemoteCertificateChainErrors);

        Assert.Equal(trusted, accepted);
    }
}
