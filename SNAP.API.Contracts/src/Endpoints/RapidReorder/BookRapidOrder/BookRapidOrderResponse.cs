/*
 * Response for booking a rapid order, carrying only a message string.
 */
using MediatR;

namespace SNAP.API.Contracts.Endpoints.RapidReorder.BookRapidOrder;

public record BookRapidOrderResponse
{
    public string Message { get; init; } = default!;
}
