using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using SNAP.Portal.Infrastructure.Authentication;
using SNAP.Portal.Infrastructure.Logging;
using SNAP.Portal.Services;

namespace SNAP.Portal.Infrastructure.Configuration;

public static class SharedServicesConfig
{
    /// <summary>
    /// Registers the services that the portal's components and the app's storages use. The web API
    /// client goes through the given handler when certificates are trusted, else through the default
    /// one.
    /// </summary>
    public static IServiceCollection ConfigureServices(IServiceCollection services, IConfiguration configuration, HttpMessageHandler? handler, bool trustCert)
    {
        services.AddSingleton<IAppLogger, AppLogger>();
        services.AddSingleton<IWebApiClient>(_ =>
        {
            var httpClient = trustCert && handler != null ? new HttpClient(handler) : new HttpClient();
            httpClient.BaseAddress = new Uri(configuration["API:BaseUrl"]!);
            return new WebApiClient(httpClient);
        });
        services.AddSingleton<SnapAuthenticationStateProvider>();
        services.AddSingleton<AuthenticationStateProvider>(sp => sp.GetRequiredService<SnapAuthenticationStateProvider>());
        services.AddAuthorizationCore();
        return services;
    }
}
