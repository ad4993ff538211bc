/*
 * Positional MediatR request with no parameters, answered by GetSitesInCustomerGroupResponse.
 */
using MediatR;

namespace SNAP.API.Contracts.Endpoints.Sites.GetSitesInCustomerGroup;

public record GetSitesInCustomerGroupRequest : IRequest<GetSitesInCustomerGroupResponse>;
