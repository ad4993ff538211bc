/*
 * Empty MediatR request with no parameters, answered by GetTimeZonesResponse.
 */
using MediatR;

namespace SNAP.API.Contracts.Endpoints.TimeZones.GetTimeZones;

public record GetTimeZonesRequest : IRequest<GetTimeZonesResponse>
{
}
