/*
 * Response inheriting everything from the shared ListResponse base, typed to StateResponse.
 */
using SNAP.API.Contracts.Models;

namespace SNAP.API.Contracts.Endpoints.States.GetStates;

public record GetStatesResponse : ListResponse<StateResponse>
{
}
