/*
 * Carries the text message returned when a patient rapid order is booked.
 */
namespace SNAP.API.Contracts.Endpoints.External.RapidReorder.BookRapidOrder;

public record BookPatientRapidOrderResponse
{
    public string Message { get; init; }
}
