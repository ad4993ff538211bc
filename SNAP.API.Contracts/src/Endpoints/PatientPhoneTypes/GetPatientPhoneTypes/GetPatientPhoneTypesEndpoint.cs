/*
 * Defines a parameterless MediatR request whose response is a list of patient phone types, each
 * with a key, a name and a sort order.
 */
using MediatR;

using SNAP.API.Contracts.Models;

namespace SNAP.API.Contracts.Endpoints.PatientPhoneTypes.GetPatientPhoneTypes;
public record GetPatientPhoneTypesRequest : IRequest<GetPatientPhoneTypesResponse>;
public record GetPatientPhoneTypesResponse : ListResponse<PatientPhoneType>;

public record PatientPhoneType
{
    public Guid Key { get; init; }
    public string Name { get; init; }
    public int SortOrder { get; init; }
}
