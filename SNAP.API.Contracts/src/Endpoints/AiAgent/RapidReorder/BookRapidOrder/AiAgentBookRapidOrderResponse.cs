/*
 * Booking a rapid reorder returns only a text message.
 */
namespace SNAP.API.Contracts.Endpoints.AiAgent.RapidReorder.BookRapidOrder;

public record AiAgentBookRapidOrderResponse
{
    public string Message { get; init; } = default!;
}
