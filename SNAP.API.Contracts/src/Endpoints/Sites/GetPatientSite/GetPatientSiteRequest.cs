/*
 * MediatR request carrying one email address, answered with GetPatientSiteResponse, plus a
 * FluentValidation validator for it.
 */
using FluentValidation;
using MediatR;

namespace SNAP.API.Contracts.Endpoints.Sites.GetPatientSite;

public record GetPatientSiteRequest : IRequest<GetPatientSiteResponse>
{
    public string EmailAddress { get; init; }
}

public class Validator : AbstractValidator<GetPatientSiteRequest>
{
    public Validator()
    {
        RuleFor( x => x.EmailAddress ).NotEmpty().EmailAddress();
    }
}
