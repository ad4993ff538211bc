/*
 * Shapes the order list sent to the AI agent as a list wrapper around one record per order. Each
 * record carries the order's keys and numeric id, its current status and the time it began, an
 * optional workflow state, and nullable milestone timestamps. It also holds the order items and
 * shipping details.
 */
using SNAP.API.Contracts.Endpoints.Orders.GetOrders;
using SNAP.API.Contracts.Models;
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;

namespace SNAP.API.Contracts.Endpoints.AiAgent.Orders.GetOrders;

public record AiAgentGetOrdersResponse : ListResponse<AiAgentOrderResponse>;

public record AiAgentOrderResponse
{
    public Guid Key { get; init; }
    /// <summary>
    /// The Range attribute only takes effect where data-annotation validation runs. It marks Id as
    /// non-negative.
    /// </summary>
    [Range(0, long.MaxValue)]
    public long Id { get; init; }
    public Guid PatientKey { get; init; }
    /// <summary>
    /// The status is written as the enum member's name instead of its number.
    /// </summary>
    [JsonConverter(typeof(JsonStringEnumConverter))]
    public OrderStatus CurrentStatus { get; init; }
    public DateTime CurrentStatusSince { get; init; }
    public string? WorkFlowState { get; init; }
    public DateTime? WorkflowStateSince { get; init; }
    public DateTime CreatedDate { get; init; }
    public DateTime? BookedDate { get; init; }
    public DateTime? SentToShipperDate { get; init; }
    public DateTime? ShippedDate { get; init; }
    public DateTime? PickedUpDate { get; init; }
    public DateTime? SentToBillingDate { get; init; }
    public DateTime? VoidedDate { get; init; }
    public DateTime? WrittenOffDate { get; init; }
    public DateTime? CompletedDate { get; init; }
    /// <summary>
    /// Defaults to an empty sequence, so an unset Items is written as an empty array instead of
    /// null.
    /// </summary>
    public IEnumerable<OrderResponseItem> Items { get; init; } = Enumerable.Empty<OrderResponseItem>();
    /// <summary>
    /// default! only silences the nullable warning, so ShippingAddress stays null unless it is set.
    /// </summary>
    public AddressResponse ShippingAddress { get; init; } = default!;
    public string? ShippingCarrier { get; init; } = default!;
    public string? ShippingTrackingNumber { get; init; } = default!;
    public string? ShippingTrackingNumberUrl { get; init; } = default!;
}
