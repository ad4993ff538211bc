/*
 * Result of the phone-number lookup: a list of patients, each with key, optional birth date and
 * its own contact and transfer numbers, plus shared contact, transfer, opt-out and callback
 * settings.
 */
using System;
using System.Collections.Generic;

namespace SNAP.API.Contracts.Endpoints.Outreach.Ivr.GetPatientsByPhoneNumber;

public record GetOutreachIvrPatientsByPhoneNumberResponse
{
	/// <summary>
	/// Starts as an empty list, so an unset value reads as empty rather than null.
	/// </summary>
	public List<PatientDetails> Patients { get; init; } = new List<PatientDetails>();
	public string ContactUsNumber { get; init; }
	public string TransferPhoneNumber { get; init; }
	public bool AllowPatientsToTransferToCustomerService { get; init; }
	public bool AllowPatientsToOptOutOfAutomatedCalling { get; init; }
	public string CallBackURI { get; init; }
}

public record PatientDetails
{
	public Guid PatientKey { get; init; }
	public DateTime? DateOfBirth { get; init; }
	public string ContactUsNumber { get; init; }
	public string TransferPhoneNumber { get; init; }
}
