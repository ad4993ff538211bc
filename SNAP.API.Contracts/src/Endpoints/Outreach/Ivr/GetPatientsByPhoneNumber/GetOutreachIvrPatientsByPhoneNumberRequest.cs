/*
 * A MediatR request to find outreach IVR patients by phone number; validation rejects a null,
 * empty or whitespace-only number.
 */
using FluentValidation;
using MediatR;
using SNAP.API.Contracts.Models.Outreach;

namespace SNAP.API.Contracts.Endpoints.Outreach.Ivr.GetPatientsByPhoneNumber;

public record GetOutreachIvrPatientsByPhoneNumberRequest : IRequest<GetOutreachIvrPatientsByPhoneNumberResponse>
{
	public string PatientPhoneNumber { get; init; }
}

public class Validator : AbstractValidator<GetOutreachIvrPatientsByPhoneNumberRequest>
{
	public Validator()
	{
		this.RuleFor(x => x.PatientPhoneNumber).NotEmpty();
	}
}
