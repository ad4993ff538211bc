/*
 * Checks a create-user request before it is handled: field rules for the names, login email, role
 * key and time zone, and paired rules that make Password and AzureAdObjectId mutually exclusive,
 * with one of them supplied.
 */
using FluentValidation;
using SNAP.API.Contracts.Validation;

namespace SNAP.API.Contracts.Endpoints.Users.Create;

/// <summary>
/// Create User Request Validator
/// </summary>
public class Validator : AbstractValidator<CreateUserRequest> {
    /// <summary>
    /// Initializes a new instance of the <see cref="Validator"/> class.
    /// </summary>
    public Validator() {
        RuleFor(m => m.FirstName).NotEmpty().MaximumLength(100);

        RuleFor(m => m.LastName).NotEmpty().MaximumLength(100);

        RuleFor(m => m.LoginEmail)
            .NotEmpty()
            .MaximumLength(200)
            .SnapEmailAddress();

        // Length is checked only for a supplied password; "abc" fails with the 8-character
        // message.
        RuleFor(m => m.Password).MinimumLength(8)
            .WithMessage("Passwords must be at least 8 characters.")
            .When(m => !String.IsNullOrEmpty(m.Password));

        // Together with the next rule, a request with neither credential fails on both fields with
        // the same message.
        RuleFor(m => m.Password).NotEmpty().When(m => !m.AzureAdObjectId.HasValue)
            .WithMessage("Password and AzureAdObjectId cannot be empty, you must provide one or the other");

        RuleFor(m => m.AzureAdObjectId).NotEmpty().When(m => String.IsNullOrEmpty(m.Password))
            .WithMessage("Password and AzureAdObjectId cannot be empty, you must provide one or the other");

        // Applies only to a non-empty GUID; a null or Guid.Empty id never triggers it.
        RuleFor(m => m.Password).Empty().When(m => m.AzureAdObjectId.HasValue && m.AzureAdObjectId != Guid.Empty)
            .WithMessage("Password cannot be provided when AzureAdObjectId has a value");

        RuleFor(m => m.AzureAdObjectId).Empty().When(m => !String.IsNullOrEmpty(m.Password))
            .WithMessage("AzureAdObjectId cannot be provided when Password has a value");


        RuleFor(m => m.RoleKey)
            .NotEmpty();

        RuleFor(m => m.DisplayTimeZone)
            .TimeZoneInfo();

        // Has no NotEmpty, unlike LoginEmail, so the source user is optional.
        RuleFor(m => m.CopyFromUser)
            .MaximumLength(200)
            .SnapEmailAddress();
    }
}
