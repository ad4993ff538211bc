/*
 * Result of GetInboundCallDetailsRequest: URIs, eligible items keyed by OutreachIvrHcpcType, flags
 * for which questions to ask, and address and shipping text.
 */
using SNAP.API.Contracts.Models.Outreach;

using System.Text.Json.Serialization;

namespace SNAP.API.Contracts.Endpoints.Outreach.Ivr.GetInboundCallDetails;

public record GetInboundCallDetailsResponse
{
	/// <summary>
	/// System.Text.Json omits this when serializing, though required still forces code that builds
	/// the response to set it.
	/// </summary>
	[JsonIgnore]
	public required Guid CampaignPatientKey { get; init; }
	public required string CallBackURI { get; init; }
	public required string PatientPortalURI { get; init; }

	/// <summary>
	/// Starts empty when not set.
	/// </summary>
	public Dictionary<OutreachIvrHcpcType, GetOutreachIvrEligibleItem> EligibleItems { get; init; } = [];

	public required bool AskHcpcReplacementReasonQuestions { get; init; }
	public required bool AskDoYouWantAllSuppliesQuestions { get; init; }
	public required bool AskRevokeConsentOptionQuestion { get; init; }

	public required string HmeName { get; init; }
	public required string HmeAddress { get; init; }
	public required string PatientAddress { get; init; }
	public required string ShippingOption { get; init; }
}
