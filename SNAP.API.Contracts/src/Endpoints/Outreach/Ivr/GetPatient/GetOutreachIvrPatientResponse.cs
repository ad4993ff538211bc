/*
 * Carries the details for one outreach IVR patient: contact numbers and URIs, date of birth,
 * eligible items by HCPC type, flags that turn call questions and options on or off, and provider,
 * address and shipping details. It holds only init-only properties.
 */
using System;
using System.Collections.Generic;
using SNAP.API.Contracts.Models.Outreach;

namespace SNAP.API.Contracts.Endpoints.Outreach.Ivr.GetPatient;

public record GetOutreachIvrPatientResponse
{
	public string CallBackURI { get; init; }
	public string PatientPortalURI { get; init; }
	public string CallerId { get; init; }
	public string ContactUsNumber { get; init; }
	public string PatientPhoneNumber { get; init; }
	public string TransferPhoneNumber { get; init; }
	/// <summary>
	/// Starts as an empty dictionary, so an unset value reads as empty rather than null; keys allow
	/// one item per HCPC type.
	/// </summary>
	public Dictionary<OutreachIvrHcpcType, GetOutreachIvrEligibleItem> EligibleItems { get; init; } = new();
	/// <summary>
	/// Nullable, so a missing date stays distinct from default(DateTime).
	/// </summary>
	public DateTime? DateOfBirth { get; init; }
	public bool AskHcpcReplacementReasonQuestions { get; init; }
	public bool AskDoYouWantAllSuppliesQuestions { get; init; }
	public bool RequiresDateOfBirthConfirmation { get; init; }
	public bool AllowPatientsToOptOutOfAutomatedCalling { get; init; }
	public bool AllowPatientsToTransferToCustomerService { get; init; }
	public bool AskRevokeConsentOptionQuestion { get; init; }
	public string HmeName { get; init; }
	public string HmeAddress { get; init; }
	public string PatientAddress { get; init; }
	public string ShippingOption { get; init; }
}
