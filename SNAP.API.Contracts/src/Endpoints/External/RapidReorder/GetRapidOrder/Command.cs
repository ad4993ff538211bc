/*
 * Defines the reply for fetching a patient's rapid reorder. A base record holds the patient's
 * identity, contact and billing details, order items, product-line questions, previous shipping
 * details, insurance and copay text. An empty derived record adds no members and only gives that
 * reply its own type.
 */
namespace SNAP.API.Contracts.Endpoints.External.RapidReorder.GetRapidOrder;

using MediatR;
using SNAP.API.Contracts.Endpoints.RapidReorder.GetRapidOrder;
using SNAP.API.Contracts.Models;

public record GetPatientRapidOrderResponse : RapidOrderResponse
{
}

public record RapidOrderResponse
{
    public Guid RapidOrderKey { get; init; }
    public Guid PatientKey { get; init; }
    public string PatientFirstName { get; init; } = string.Empty;
    /// <summary>
    /// Properties set to default! start as null even though their type is non-nullable. Only the
    /// two name fields and the two lists start non-null, so consumers should not assume the others
    /// are set.
    /// </summary>
    public string PatientPreferredFirstName { get; init; } = default!;
    public string PatientLastName { get; init; } = string.Empty;
    public string PatientEmailAddress { get; init; } = default!;
    public AddressResponse PatientBillingAddress { get; init; } = default!;
    public List<RapidOrderResponseItem> Items { get; init; } = new List<RapidOrderResponseItem>();
    public List<RapidOrderResponseProductLineQuestion> ProductLineQuestions { get; init; } = new List<RapidOrderResponseProductLineQuestion>();
    public AddressResponse PreviousOrderShippingAddress { get; init; } = default!;
    public string PreviousOrderShippingPhone { get; init; } = default!;
    public string PreviousOrderShippingPhoneMobile { get; init; } = default!;
    public string PrimaryInsuranceName { get; init; } = default!;
    public string OptionalCallForCopayText { get; init; } = default!;
}
