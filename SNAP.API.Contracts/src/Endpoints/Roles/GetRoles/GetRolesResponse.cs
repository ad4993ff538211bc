/*
 * Role list reply, built on ListResponse, whose items carry a key and name.
 */
using SNAP.API.Contracts.Models;

namespace SNAP.API.Contracts.Endpoints.Roles.GetRoles;

public record GetRolesResponse : ListResponse<GetRolesResponse.Role>
{
    public record Role
    {
        public Guid Key { get; set; }
        public string Name { get; init; } = string.Empty;
    }
}
