/*
 * Parameterless MediatR request answered with a GetSiteUnderMaintenanceResponse; it carries no
 * data.
 */
using MediatR;

namespace SNAP.API.Contracts.Endpoints.Sites.GetSiteUnderMaintenance;

public record GetSiteUnderMaintenanceRequest : IRequest<GetSiteUnderMaintenanceResponse>
{
}
