/*
 * A MediatR request for one outreach IVR patient by campaign patient key, checked by a
 * FluentValidation validator.
 */
using FluentValidation;
using MediatR;
using SNAP.API.Contracts.Models.Outreach;
using System;

namespace SNAP.API.Contracts.Endpoints.Outreach.Ivr.GetPatient;

public record GetOutreachIvrPatientRequest : IRequest<GetOutreachIvrPatientResponse>
{
	public Guid CampaignPatientKey { get; init; }
}

public class Validator : AbstractValidator<GetOutreachIvrPatientRequest>
{
	public Validator()
	{
		// An omitted key defaults to Guid.Empty, so this rule rejects any request that never sets
		// it.
		RuleFor(r => r.CampaignPatientKey).NotEqual(Guid.Empty);
	}
}
