/*
 * Parameterless MediatR request answered with the full role list.
 */
using MediatR;

namespace SNAP.API.Contracts.Endpoints.Roles.GetRoles;

public record GetRolesRequest : IRequest<GetRolesResponse>;
