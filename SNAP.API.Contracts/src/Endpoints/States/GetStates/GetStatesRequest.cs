/*
 * Empty MediatR request with no parameters, answered by GetStatesResponse.
 */
using MediatR;

namespace SNAP.API.Contracts.Endpoints.States.GetStates;

public record GetStatesRequest : IRequest<GetStatesResponse>
{
}
