using System;
using FluentValidation;
using SNAP.API.Contracts.Validation;

namespace SNAP.API.Contracts.Endpoints.Users.Delete;

/// <summary>
/// The delete user API request validator.
/// </summary>
public class Validator : AbstractValidator<DeleteUserApiRequest> {
    /// <summary>
    /// Initializes a new instance of the <see cref="Validator"/> class.
    /// </summary>
    public Validator() {
        // The length check only applies when an email is present, so a request carrying only a
        // directory identity passes.
        RuleFor(m => m.LoginEmail)
            .MaximumLength(200).When(m => !String.IsNullOrEmpty(m.LoginEmail))
            .SnapEmailAddress();

        // This and the next rule require at least one identity; both together are not rejected.
        RuleFor(m => m.LoginEmail).NotEmpty().When(m => !m.AzureAdObjectId.HasValue)
            .WithMessage("LoginEmail and AzureAdObjectId cannot be empty, you must provide one or the other");

        RuleFor(m => m.AzureAdObjectId).NotEmpty().When(m => String.IsNullOrEmpty(m.LoginEmail))
            .WithMessage("LoginEmail and AzureAdObjectId cannot be empty, you must provide one or the other");
    }
}
