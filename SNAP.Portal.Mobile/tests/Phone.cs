/*
 * Resets the process-wide PhoneDevice state and routes Serilog into an in-memory list. It then
 * starts the API server on a free port and creates the app's application and main activity when
 * Launch is called. PhoneDevice and Log.Logger are static, so tests must not run in parallel,
 * which the assembly attribute ensures. Launch points API:BaseUrl at the server and applies extra
 * settings, and Get resolves services from the most recently launched application.
 */
using Android.Runtime;
using Android.StandIn;
using Microsoft.AspNetCore.Components.WebView.Maui;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Serilog;
using Serilog.Core;
using Serilog.Events;
using SNAP.API.StandIn;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SNAP.Portal.Mobile.Tests;

/// <summary>
/// A new phone with the app installed, and the API stand-in on a loopback port of its own.
/// </summary>
public sealed class Phone : IAsyncDisposable, ILogEventSink
{
    private readonly Microsoft.AspNetCore.Builder.WebApplication _api;

    public Phone(params string[] apiSettings)
    {
        // Each Phone gets a fresh temporary data folder, so preferences and stored files start
        // empty; relaunching the same Phone keeps them.
        PhoneDevice.DataDirectory = Directory.CreateTempSubdirectory("phone").FullName;
        PhoneDevice.GrantedPermissions.Clear();
        PhoneDevice.PermissionRequests.Clear();
        PhoneDevice.Notifications.Clear();
        PhoneDevice.FingerprintPrompts.Clear();
        PhoneDevice.DialogAnswers.Clear();
        (PhoneDevice.HasQuit, PhoneDevice.SettingsOpened, PhoneDevice.AppliedStyle) = (false, false, null);
        (PhoneDevice.FingerprintEnrolled, PhoneDevice.FingerprintAccepts) = (false, false);
        // Every event the app logs goes to Emit and is appended to Logged; replacing the global
        // logger means only one Phone can capture at a time.
        Log.Logger = new LoggerConfiguration().WriteTo.Sink(this).CreateLogger();
        // Port 0 lets the operating system pick a free port. The server's own logging is silenced,
        // and the caller's settings are appended after these defaults.
        _api = ApiStandIn.Create(["--Port=0", "--Logging:LogLevel:Default=None", .. apiSettings]);
        _api.StartAsync().GetAwaiter().GetResult();
        // The bound address is only known after start, so it is read back from the server's
        // address feature.
        ApiBaseUrl = _api.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>()!.Addresses.First() + "/api/";
    }

    public string ApiBaseUrl { get; }

    public List<LogEvent> Logged { get; } = [];

    public MainApplication Application { get; private set; } = null!;

    public MainActivity Activity { get; private set; } = null!;

    public BlazorWebView WebView => (BlazorWebView)((ContentPage)Activity.MauiWindow!.Page!).Content;

    public T Get<T>() where T : notnull => Application.Services.GetRequiredService<T>();

    /// <summary>
    /// Launches the app as Android does: the application, then its main activity, created and resumed.
    /// </summary>
    public Phone Launch(bool openActivity = true, params (string Key, string Value)[] settings)
    {
        // Each Launch builds a new application with freshly resolved services, while files in the
        // data folder remain.
        Application = new MainApplication(IntPtr.Zero, JniHandleOwnership.DoNotTransfer);
        Application.OnCreate();
        var configuration = Get<IConfiguration>();
        // Configuration is changed after OnCreate, so services reading it later see the test
        // server and the overrides.
        configuration["API:BaseUrl"] = ApiBaseUrl;
        foreach (var (key, value) in settings) configuration[key] = value;
        if (openActivity)
        {
            Activity = new MainActivity();
            Activity.PerformCreate(null);
            Activity.PerformResume();
        }
        return this;
    }

    public string Screen(string waitFor)
    {
        WebView.WaitFor(html => html.Contains(waitFor), TimeSpan.FromSeconds(10));
        return WebView.Html;
    }

    public void Emit(LogEvent logEvent) => Logged.Add(logEvent);

    public async ValueTask DisposeAsync() => await _api.DisposeAsync();
}
