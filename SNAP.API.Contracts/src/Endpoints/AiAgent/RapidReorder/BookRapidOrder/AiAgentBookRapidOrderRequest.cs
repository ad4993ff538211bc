/*
 * MediatR request for booking a rapid reorder, carrying the chosen items, the shipping address and
 * its confirmation, product-line answers and insurance replies. Its handler yields
 * AiAgentBookRapidOrderResponse.
 */
using System.Text.Json.Serialization;
using MediatR;
using SNAP.API.Contracts.Endpoints.RapidReorder.BookRapidOrder;
using SNAP.API.Contracts.Models;

namespace SNAP.API.Contracts.Endpoints.AiAgent.RapidReorder.BookRapidOrder;

public record AiAgentBookRapidOrderRequest : IRequest<AiAgentBookRapidOrderResponse>
{
    /// <summary>
    /// JSON ignores this key, so a request body cannot set it. It stays Guid.Empty unless it is
    /// assigned after deserialization.
    /// </summary>
    [JsonIgnore]
    public Guid PatientKey { get; init; }

    public Guid RapidOrderKey { get; init; }

    public List<BookRapidOrderRequestItem> Items { get; init; } = new();

    public AddressRequest ShippingAddress { get; init; } = new();

    public bool IsShippingAddressConfirmedByPatient { get; init; }

    public List<BookRapidOrderRequestProductLineQuestionAnswer> ProductLineAnswers { get; init; } = new();

    /// <summary>
    /// Null means the question went unanswered, which is distinct from false.
    /// </summary>
    public bool? IsPrimaryInsuranceOnFileCorrect { get; init; }
    public bool? IsCopayCallRequested { get; init; }
}
