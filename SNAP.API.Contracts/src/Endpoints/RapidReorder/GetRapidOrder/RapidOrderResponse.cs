/*
 * Holds the init-only records that make up the response for fetching a rapid order: the patient's
 * names, contacts, addresses and insurance, the items with their HCPC lists, and the product-line
 * questions. Strings and lists that are not nullable default to empty, so an unset one serializes
 * as "" or [] rather than null.
 */
using SNAP.API.Contracts.Models;
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;

namespace SNAP.API.Contracts.Endpoints.RapidReorder.GetRapidOrder;

public record RapidOrderResponse
{
	public Guid RapidOrderKey { get; init; }
	public Guid PatientKey { get; init; }
	public string PatientFirstName { get; init; } = string.Empty;
	public string? PatientPreferredFirstName { get; init; }
	public string PatientLastName { get; init; } = string.Empty;
	public string? PatientEmailAddress { get; init; }
	public AddressResponse? PatientBillingAddress { get; init; }
	public string? PatientPhone { get; init; }
	public string? PatientPhoneMobile { get; init; }
	public string? PatientTextMessagingConsentScript { get; init; }
	/// <summary>
	/// Nullable, so an unset value stays distinct from an explicit false.
	/// </summary>
	public bool? PatientTextMessagingOptIn { get; init; }
	public List<RapidOrderResponseItem> Items { get; init; } = new();
	public List<RapidOrderResponseProductLineQuestion> ProductLineQuestions { get; init; } = new();
	public AddressResponse? PreviousOrderShippingAddress { get; init; }
	public string? PreviousOrderShippingPhone { get; init; }
	public string? PreviousOrderShippingPhoneMobile { get; init; }
	public string? PrimaryInsuranceName { get; init; }
	public string? OptionalCallForCopayText { get; init; }
	public List<PatientPhoneResponse> PatientPhones { get; init; } = new();
}

public record RapidOrderResponseProductLineQuestion
{
	public Guid ProductLineQuestionKey { get; init; }
	/// <summary>
	/// The enum is read and written in JSON as its member name rather than its number.
	/// </summary>
	[JsonConverter(typeof(JsonStringEnumConverter))]
	public ProductLineQuestionDataType ProductLineQuestionDataType { get; init; }
	public string ProductLineQuestionName { get; init; } = string.Empty;
	public string ProductLineQuestionText { get; init; } = string.Empty;
	public int SortOrder { get; init; }
	public bool IsRequiredBeforeBooking { get; init; }
	public bool IsRequiredEvenAfterBooking { get; init; }
	public bool IsRequiredForMedicareOnly { get; init; }
	public string MustBeYesGroupName { get; init; } = string.Empty;
	public string MustBeNoGroupName { get; init; } = string.Empty;
	/// <summary>
	/// Unlike the other lists, this one has no default, so it stays null when unset.
	/// </summary>
	public List<string>? AnswerChoices { get; init; }
}

public record RapidOrderResponseItem
{
	public Guid ItemKey { get; init; }
	public string ItemDescription { get; init; } = string.Empty;
	/// <summary>
	/// The range applies only when data-annotation validation runs; an unset Qty is 0, which falls
	/// outside 1 to int.MaxValue.
	/// </summary>
	[Range(1, int.MaxValue)]
	public int Qty { get; init; }
	public List<RapidOrderResponseHcpc> Hcpcs { get; init; } = new();
	public string? EligibilityDrivingHcpcForItem { get; init; }
}
