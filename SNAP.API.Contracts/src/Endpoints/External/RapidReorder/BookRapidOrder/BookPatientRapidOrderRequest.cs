/*
 * Defines the MediatR request for booking a rapid order for one patient, carrying chosen items
 * with answers per HCPCS code, a shipping address, product-line answers and optional insurance and
 * copay flags.
 */
using MediatR;
using SNAP.API.Contracts.Models;
using System.Text.Json.Serialization;
using SNAP.API.Contracts.Endpoints.RapidReorder.BookRapidOrder;

namespace SNAP.API.Contracts.Endpoints.External.RapidReorder.BookRapidOrder;

public record BookPatientRapidOrderRequest : IRequest<BookPatientRapidOrderResponse>
{
    /// <summary>
    /// JsonIgnore keeps this out of the body, so it must be set in code, via an initializer or a
    /// with expression, before sending.
    /// </summary>
    [JsonIgnore] public Guid PatientKey { get; init; }
    public Guid RapidOrderKey { get; init; }
    /// <summary>
    /// Omitted from the JSON, these lists stay empty rather than null.
    /// </summary>
    public List<BookPatientRapidOrderRequestItem> Items { get; init; } = [];
    public AddressRequest ShippingAddress { get; init; } = new();
    public bool IsShippingAddressConfirmedByPatient { get; init; }
    public List<BookRapidOrderRequestProductLineQuestionAnswer> ProductLineAnswers { get; init; } = [];
    /// <summary>
    /// Null means no answer was given, kept apart from false.
    /// </summary>
    public bool? IsPrimaryInsuranceOnFileCorrect { get; init; }
    public bool? IsCopayCallRequested { get; init; }
}

public record BookPatientRapidOrderRequestItem
{
    public Guid ItemKey { get; init; }
    public List<BookPatientRapidOrderRequestHcpcNonFunctionalReasonAnswer> HcpcNonFunctionalReasonAnswers { get; init; } = [];
}

public record BookPatientRapidOrderRequestHcpcNonFunctionalReasonAnswer
{
    public string HcpcCode { get; init; } = string.Empty;
    public string NonFunctionalReasonAnswer { get; init; } = string.Empty;
}
