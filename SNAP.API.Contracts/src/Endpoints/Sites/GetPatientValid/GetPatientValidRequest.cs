/*
 * MediatR request carrying an email address, optional birth date and client id, checked by a
 * FluentValidation validator.
 */
using FluentValidation;
using MediatR;

namespace SNAP.API.Contracts.Endpoints.Sites.GetPatientValid;

public record GetPatientValidRequest : IRequest<GetPatientValidResponse>
{
    public string EmailAddress { get; init; }
    /// <summary>
    /// BirthDate has no validation rule, so null passes.
    /// </summary>
    public DateTime? BirthDate { get; init; }
    public string ClientId { get; init; }
}

public class Validator : AbstractValidator<GetPatientValidRequest>
{
    public Validator()
    {
        RuleFor( x => x.EmailAddress ).NotEmpty().EmailAddress();
        RuleFor( x => x.ClientId ).NotEmpty();
    }
}
