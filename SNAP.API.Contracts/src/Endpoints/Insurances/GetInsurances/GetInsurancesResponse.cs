/*
 * Lists a patient's insurance policies; each entry carries a PolicyKey GUID, and all other fields
 * are optional strings.
 */
using SNAP.API.Contracts.Models;

namespace SNAP.API.Contracts.Endpoints.Insurances.GetInsurances;

public record GetInsurancesResponse : ListResponse<InsuranceResponse>;

public record InsuranceResponse
{
    public string? GroupId { get; init; }
    public string? GroupName { get; init; }
    public string? InsurancePlanName { get; init; }
    public Guid PolicyKey { get; init; }
    public string? PolicyId { get; init; }
    public string? PolicyHolderFirstName { get; init; }
    public string? PolicyHolderLastName { get; init; }
    /// <summary>
    /// Priority is carried as free text here, not as an enum.
    /// </summary>
    public string? Priority { get; init; }
}
