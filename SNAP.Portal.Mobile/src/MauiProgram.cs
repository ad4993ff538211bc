/*
 * Builds the MAUI app and its service container, refusing to run on any platform but Android or
 * iOS. The environment name comes from an assembly attribute and selects the configuration to
 * load; when it is Local, a platform message handler from HttpsClientHandlerService is passed on,
 * along with the trustCert flag. Device, storage, biometric and logging services are registered
 * before SharedServicesConfig receives the container with MediatR and validators from both
 * assemblies, the configuration and the optional handler. On each Android resume, the notification
 * setting is compared with its stored value and the Blazor page reloads if it changed.
 */
using System.Reflection;

using FluentValidation;

using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.LifecycleEvents;
using Plugin.Fingerprint;
using Plugin.Fingerprint.Abstractions;

using SNAP.Portal.Infrastructure.Authentication;
using SNAP.Portal.Infrastructure.Configuration;
using SNAP.Portal.Infrastructure.ContextProviders;
using SNAP.Portal.Infrastructure.Device;
using SNAP.Portal.Infrastructure.Logging;
using SNAP.Portal.Mobile.Infrastructure.Authentication;
using SNAP.Portal.Mobile.Infrastructure.Configuration;
using SNAP.Portal.Mobile.Infrastructure.ContextProviders;
using SNAP.Portal.Mobile.Infrastructure.Device;
using SNAP.Portal.Mobile.Pages;

namespace SNAP.Portal.Mobile;

public static class MauiProgram
{
    public static MauiApp CreateMauiApp()
    {

        if (DeviceInfo.Platform != DevicePlatform.Android && DeviceInfo.Platform != DevicePlatform.iOS)
        {
            throw new Exception($"This device {DeviceInfo.Platform} is not supoorted");
        }

        // Without the attribute the environment falls back to Local, which also sets trustCert.
        var customEnv = Assembly.GetExecutingAssembly().GetCustomAttribute<CustomEnvironmentAttribute>()?.CustomEnvironment ?? "Local";

        bool trustCert = customEnv == "Local";


        var builder = MauiApp.CreateBuilder();

        builder
            .UseMauiApp<App>()
            .ConfigureLifecycleEvents(events =>
            {
                events.AddAndroid(android =>
                {
                    android.OnResume(activity =>
                    {
                        RefreshAppPageWhenNotificationPermissionsChanged();
                    });
                });
            });

        // Registering the plugin's shared instance means injected IFingerprint is the same object
        // that MainActivity points at itself.
        builder.Services.AddSingleton<IFingerprint>(CrossFingerprint.Current);

        builder.Services.AddMauiBlazorWebView();
        builder.Services.AddSingleton<ISnapDeviceProvider, MobileSnapDeviceProvider>();
        builder.Services.AddSingleton<ISnapDevicePreferencesStorage, MobileSnapDevicePreferencesStorage>();
        builder.Services.AddSingleton<IAuthenticationTokenStorage, MobileAuthenticationTokenStorage>();
        builder.Services.AddSingleton<IBiometricAuthenticationStorage, MobileBiometricAuthenticationStorage>();
        builder.Services.AddSingleton<IBiometricAuthenticationService, MobileBiometricAuthenticationService>();
        builder.Services.AddSingleton<ISessionStorage, MobileSessionStorage>();
        builder.Services.AddSingleton<IRememberMyEmailStorage, MobileRememberMyEmailStorage>();
        builder.Services.AddSingleton<IEventEnrichersScopeLogger, EventEnrichersScopeLogger>();
        // Registered as scoped, unlike the other services here, so each scope gets its own context
        // provider.
        builder.Services.AddScoped<ISnapContextProvider, MobileSnapContextProvider>();

        // Configuration is loaded before Build so builder.Configuration already holds the
        // environment settings when SharedServicesConfig reads it; the container then returns this
        // same loaded instance.
        var configurationSettings = new ConfigurationAppSettingsLoader(builder.Configuration);
        configurationSettings.LoadConfiguration(customEnv);

        builder.Services.AddSingleton<ConfigurationAppSettingsLoader>(_ =>
        {
            return configurationSettings;
        });

        // Outside Local the handler is null.
        var handler = trustCert ? new HttpsClientHandlerService().GetPlatformMessageHandler() : null;

        SharedServicesConfig.ConfigureServices(builder.Services
            .AddMediatR(cfg =>
            {
                cfg.RegisterServicesFromAssemblyContaining(typeof(SharedServicesConfig));
                cfg.RegisterServicesFromAssemblyContaining(typeof(MauiProgram));
            })
            .AddValidatorsFromAssemblies(new List<Assembly>()
    {
        typeof(SharedServicesConfig).GetTypeInfo().Assembly,
        typeof(MauiProgram).GetTypeInfo().Assembly
    }, ServiceLifetime.Singleton), builder.Configuration, handler, trustCert);

        return builder.Build();
    }

    /// <summary>
    /// The stored value defaults to the current state, so on first run both match and nothing
    /// reloads; the new state is saved whether or not it changed. Example: stored false, the user
    /// enables notifications in system settings and returns, new is true and last is false, so the
    /// current URI reloads with forceLoad.
    /// </summary>
    private static void RefreshAppPageWhenNotificationPermissionsChanged()
    {
        // If the app or its handler is not ready, both lookups give null, both states become
        // false, and no reload happens.
        var snapDeviceProvider = Application.Current?.Handler?.MauiContext?.Services.GetService<ISnapDeviceProvider>();
        var snapDevicePrefsStorage = Application.Current?.Handler?.MauiContext?.Services.GetService<ISnapDevicePreferencesStorage>();
        var newNotificationStateEnabled = snapDeviceProvider?.AreDeviceNotificationsEnabled() ?? false;
        var lastNotificationStateEnabled = snapDevicePrefsStorage?.GetDevicePreferencesData<bool>("NotificationsEnabled", newNotificationStateEnabled) ?? false;
        snapDevicePrefsStorage?.SetDevicePreferencesData<bool>("NotificationsEnabled", newNotificationStateEnabled);
        var nav = RefreshablePageBase.Current?.NavigationManager;

        if (nav != null && newNotificationStateEnabled != lastNotificationStateEnabled)
        {
            nav.NavigateTo(nav.Uri, forceLoad: true);
        }
    }
}
