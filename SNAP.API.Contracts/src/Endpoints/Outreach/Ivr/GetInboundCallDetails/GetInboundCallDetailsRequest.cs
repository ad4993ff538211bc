/*
 * MediatR request for the details of an inbound call, identified by a patient key and three phone
 * numbers, with a FluentValidation validator for the request.
 */
using FluentValidation;

using MediatR;

using SNAP.API.Contracts.Validation;

namespace SNAP.API.Contracts.Endpoints.Outreach.Ivr.GetInboundCallDetails;

public record GetInboundCallDetailsRequest : IRequest<GetInboundCallDetailsResponse>
{
	public required Guid PatientKey { get; init; }
	public required string PatientPhoneNumber { get; init; }
	public required string DialedInPhoneNumber { get; init; }
	public required string CompanyPhoneNumber { get; init; }
}

public class Validator : AbstractValidator<GetInboundCallDetailsRequest>
{
	public Validator()
	{
		RuleFor(r => r.PatientKey).NotEqual(Guid.Empty);
		// Each phone number must be non-empty and also satisfy the SnapPhone rule.
		RuleFor(r => r.PatientPhoneNumber).NotEmpty().SnapPhone();
		RuleFor(r => r.DialedInPhoneNumber).NotEmpty().SnapPhone();
		RuleFor(r => r.CompanyPhoneNumber).NotEmpty().SnapPhone();
	}
}
