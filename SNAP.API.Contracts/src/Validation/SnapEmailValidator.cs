/*
 * An email check that counts null or empty as valid and passes every other value to
 * FluentValidation's ASP.NET Core-compatible email rule.
 */
using FluentValidation;
using FluentValidation.Validators;

namespace SNAP.API.Contracts.Validation;

internal class SnapEmailValidator<T> : AspNetCoreCompatibleEmailValidator<T>
{
    public override bool IsValid(ValidationContext<T> context, string? value)
    {
        if (string.IsNullOrEmpty(value))
        {
            return true;
        }

        return base.IsValid(context, value);
    }
}
