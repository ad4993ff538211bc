/*
 * Answers GetOrdersRequest as a plain ListResponse of OrderResponse items.
 */
using SNAP.API.Contracts.Models;

namespace SNAP.API.Contracts.Endpoints.Orders.GetOrders;

public record GetOrdersResponse : ListResponse<OrderResponse>
{
}
