/*
 * Order data for callers: identity, current status and workflow state with timestamps, lifecycle
 * dates, line items and shipping details. Each item carries a key, name, description and a
 * quantity of at least one.
 */
using SNAP.API.Contracts.Models;
using System.Text.Json.Serialization;
using System.ComponentModel.DataAnnotations;

namespace SNAP.API.Contracts.Endpoints.Orders.GetOrders;

public record OrderResponse
{
	public Guid Key { get; init; }

	/// <summary>
	/// The Range attribute marks Id as non-negative; it is checked only where data-annotation
	/// validation runs.
	/// </summary>
	[Range(0, long.MaxValue)]
	public long Id { get; init; }
	public Guid PatientKey { get; init; }

	/// <summary>
	/// Serialized as the enum member name rather than its number.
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
	/// Defaults to an empty sequence, so Items is not null when it is never assigned.
	/// </summary>
	public IEnumerable<OrderResponseItem> Items { get; init; } = Enumerable.Empty<OrderResponseItem>();
	public AddressResponse? ShippingAddress { get; init; }
	public string? ShippingCarrier { get; init; }
	public string? ShippingTrackingNumber { get; init; }
	public string? ShippingTrackingNumberUrl { get; init; }
}

public record OrderResponseItem
{
	public Guid ItemKey { get; init; }
	public string? ItemName { get; init; }
	public string? ItemDescription { get; init; }

	/// <summary>
	/// Quantity must be at least 1 under data-annotation validation.
	/// </summary>
	[Range(1, int.MaxValue)]
	public int Qty { get; init; }
}
