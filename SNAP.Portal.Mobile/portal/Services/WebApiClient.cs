/*
 * Wraps an injected HttpClient to ask the back-end API for its verdict on a mobile app version and
 * for the site's maintenance state. Both requests use relative paths, so they resolve against the
 * client's base address. Both read JSON bodies into the contract response types.
 */
using System.Net;
using System.Net.Http.Json;
using SNAP.API.Contracts.Endpoints.Mobile.GetMobileVersion;
using SNAP.API.Contracts.Endpoints.Sites.GetSiteUnderMaintenance;

namespace SNAP.Portal.Services;

public interface IWebApiClient
{
    /// <summary>
    /// Returns null when the API has nothing to say about this version.
    /// </summary>
    Task<GetMobileVersionResponse?> GetMobileVersionAsync(string currentVersion, CancellationToken cancellationToken);

    Task<GetSiteUnderMaintenanceResponse> GetSiteUnderMaintenanceAsync(CancellationToken cancellationToken);
}

/// <summary>
/// Calls the back-end API at the HttpClient's base address (API:BaseUrl).
/// </summary>
public class WebApiClient : IWebApiClient
{
    private readonly HttpClient _httpClient;

    public WebApiClient(HttpClient httpClient)
    {
        _httpClient = httpClient;
    }

    public async Task<GetMobileVersionResponse?> GetMobileVersionAsync(string currentVersion, CancellationToken cancellationToken)
    {
        // The version is URL-escaped so characters such as '+' or '&' stay inside the query value.
        using var response = await _httpClient.GetAsync($"mobile/version?currentVersion={Uri.EscapeDataString(currentVersion)}", cancellationToken);
        response.EnsureSuccessStatusCode();
        // A 204 No Content passes EnsureSuccessStatusCode but has no body, so it maps to null
        // instead of being parsed; any non-2xx status throws first.
        return response.StatusCode == HttpStatusCode.NoContent
            ? null
            : await response.Content.ReadFromJsonAsync<GetMobileVersionResponse>(cancellationToken);
    }

    public async Task<GetSiteUnderMaintenanceResponse> GetSiteUnderMaintenanceAsync(CancellationToken cancellationToken)
    {
        // A JSON null body makes GetFromJsonAsync return null, and it is replaced by a default
        // response so callers never receive null.
        return await _httpClient.GetFromJsonAsync<GetSiteUnderMaintenanceResponse>("sites/under-maintenance", cancellationToken)
            ?? new GetSiteUnderMaintenanceResponse();
    }
}
