/*
 * Defines a MediatR request carrying a site phone number, a FluentValidation rule that rejects a
 * null or empty number, and a response with a site and callback URI.
 */
using FluentValidation;

using MediatR;
using SNAP.API.Contracts.Models;

namespace SNAP.API.Contracts.Endpoints.Outreach.Ivr.GetPatientSite;
public record GetOutreachIvrSiteRequest : IRequest<GetOutreachIvrSiteResponse>
{
    public string? SitePhoneNumber { get; init; }
}
public class Validator : AbstractValidator<GetOutreachIvrSiteRequest>
{
    public Validator()
    {
        RuleFor(x => x.SitePhoneNumber).NotEmpty();

    }
}
public record GetOutreachIvrSiteResponse
{
    public string Site { get; init; }
    public string CallBackURI { get; init; }
}
