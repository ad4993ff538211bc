using FluentValidation;
using SNAP.API.Contracts.Validation;

namespace SNAP.API.Contracts.Endpoints.Users.Update;

/// <summary>
/// The validator for the update user API request.
/// </summary>
public class Validator : AbstractValidator<UpdateUserApiRequest> {
    /// <summary>
    /// Initializes a new instance of the <see cref="Validator"/> class.
    /// </summary>
    public Validator() {
        // At least one site is required; an empty list fails here.
        RuleFor(m => m.Sites).NotEmpty();

        // The length check is skipped when no email is given, so the directory-identity path
        // passes this rule.
        RuleFor(m => m.LoginEmail)
            .MaximumLength(200).When(m => !String.IsNullOrEmpty(m.LoginEmail))
            .SnapEmailAddress();

        // Together with the next rule this demands at least one identity; supplying both is still
        // accepted.
        RuleFor(m => m.LoginEmail).NotEmpty().When(m => !m.AzureAdObjectId.HasValue)
            .WithMessage("LoginEmail and AzureAdObjectId cannot be empty, you must provide one or the other");

        RuleFor(m => m.AzureAdObjectId).NotEmpty().When(m => String.IsNullOrEmpty(m.LoginEmail))
            .WithMessage("LoginEmail and AzureAdObjectId cannot be empty, you must provide one or the other");
    }
}
