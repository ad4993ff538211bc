/*
 * One HCPC line of a rapid order response, with its quantity, answer choices for a non-functional
 * reason and three booking-requirement flags.
 */
using System.ComponentModel.DataAnnotations;

namespace SNAP.API.Contracts.Endpoints.RapidReorder.GetRapidOrder;

public record RapidOrderResponseHcpc
{
    public string HcpcCode { get; init; } = default!;

    public string HcpcTypeName { get; init; } = default!;

    /// <summary>
    /// DataAnnotations validation rejects negative quantities; zero passes.
    /// </summary>
    [Range(0, int.MaxValue)]
    public int Qty { get; init; }

    /// <summary>
    /// This defaults to an empty list rather than null.
    /// </summary>
    public List<string> NonFunctionalReasonAnswerChoices { get; init; } = [];

    public bool IsRequiredBeforeBooking { get; init; }

    public bool IsRequiredEvenAfterBooking { get; init; }

    public bool IsRequiredForMedicareOnly { get; init; }
}
