/*
 * Response inheriting everything from ListResponse, typed to TimeZoneResponse items.
 */
using SNAP.API.Contracts.Models;

namespace SNAP.API.Contracts.Endpoints.TimeZones.GetTimeZones;

public record GetTimeZonesResponse : ListResponse<TimeZoneResponse>
{
}
