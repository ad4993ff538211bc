/*
 * Describes one rapid reorder returned to a caller: the patient's identity, email and billing
 * address, the items, product-line questions, the previous order's shipping address and phones,
 * and the primary insurance and copay text.
 */
using SNAP.API.Contracts.Endpoints.RapidReorder.GetRapidOrder;
using SNAP.API.Contracts.Models;

namespace SNAP.API.Contracts.Endpoints.AiAgent.RapidReorder.GetRapidOrder;

public record RapidOrderResponse
{
    public Guid RapidOrderKey { get; init; }

    public Guid PatientKey { get; init; }

    public string PatientFirstName { get; init; } = string.Empty;

    public string? PatientPreferredFirstName { get; init; }

    public string PatientLastName { get; init; } = string.Empty;

    public string? PatientEmailAddress { get; init; }

    public AddressResponse? PatientBillingAddress { get; init; }

    /// <summary>
    /// Starts empty, as does the question list, so a response built without setting them serializes
    /// [] rather than null.
    /// </summary>
    public List<RapidOrderResponseItem> Items { get; init; } = new();

    public List<RapidOrderResponseProductLineQuestion> ProductLineQuestions { get; init; } = new();

    public AddressResponse? PreviousOrderShippingAddress { get; init; }

    public string? PreviousOrderShippingPhone { get; init; }

    public string? PreviousOrderShippingPhoneMobile { get; init; }

    public string? PrimaryInsuranceName { get; init; }

    public string? OptionalCallForCopayText { get; init; }
}
