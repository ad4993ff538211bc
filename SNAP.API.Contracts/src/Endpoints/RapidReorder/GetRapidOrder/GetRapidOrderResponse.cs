/*
 * Reuses the shared RapidOrderResponse shape unchanged as this request's reply.
 */
namespace SNAP.API.Contracts.Endpoints.RapidReorder.GetRapidOrder;

public record GetRapidOrderResponse : RapidOrderResponse;
