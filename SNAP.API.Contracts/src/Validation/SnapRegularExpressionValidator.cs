/*
 * A regex validator that lets null or empty values pass and leaves presence checks to rules such
 * as NotEmpty. Any other value goes to the base regex match.
 */
using FluentValidation;
using FluentValidation.Validators;

namespace SNAP.API.Contracts.Validation;

internal class SnapRegularExpressionValidator<T> : RegularExpressionValidator<T>
{
    /// <summary>
    /// FluentValidation uses the validator name as the default error code.
    /// </summary>
    public override string Name => "SnapRegularExpressionValidator";

    public SnapRegularExpressionValidator(string expression)
        : base(expression)
    {
    }

    public override bool IsValid(ValidationContext<T> context, string? value)
    {
        if (string.IsNullOrEmpty(value))
        {
            return true;
        }

        return base.IsValid(context, value);
    }
}
