/*
 * Defines a MediatR query that takes a patient key, kept out of JSON, and returns a provider's
 * name, contact details, returns address and website.
 */
using MediatR;
using System.Text.Json.Serialization;

namespace SNAP.API.Contracts.Endpoints.Providers.GetProvider;

public record GetProviderRequest : IRequest<GetProviderResponse>
{
    [JsonIgnore]
    public Guid PatientKey { get; init; }
}

public record GetProviderResponse
{
    /// <summary>
    /// The null! initializers only silence nullable warnings; nothing here sets real values.
    /// </summary>
    public string Name { get; init; } = null!;
    public string Phone { get; init; } = null!;
    public string ContactInfo { get; init; } = null!;
    public string AddressForReturns { get; init; } = null!;
    public string CustomerServiceEmail { get; init; } = null!;
    public string WebSite { get; init; } = null!;
}
