/*
 * Extension methods that attach SNAP validators to FluentValidation rule chains. The regex and
 * email rules let null or empty input pass, so callers pair them with NotEmpty when a value is
 * required.
 */
using FluentValidation;
using FluentValidation.Validators;

namespace SNAP.API.Contracts.Validation;

public static class FluentValidationRuleBuilderExtensions
{
    /// <summary>
    /// The default pattern takes five digits with an optional four-digit suffix and allows
    /// surrounding whitespace. ' 12345-6789 ' passes and '1234' fails.
    /// </summary>
    public static IRuleBuilderOptions<T, string?> SnapPostalCode<T>(this IRuleBuilder<T, string?> ruleBuilder, string expression = @"^\s*\d{5}(-\d{4})?\s*$")
    {
        return ruleBuilder.SetValidator(new SnapRegularExpressionValidator<T>(expression)).WithMessage("Invalid Postal Code");
    }

    public static IRuleBuilderOptions<T, string?> SnapPhone<T>(this IRuleBuilder<T, string?> ruleBuilder)
    {
        // Exactly ten digits with no separators, so '123-456-7890' fails.
        return ruleBuilder
            .SetValidator(new SnapRegularExpressionValidator<T>("^[0-9]{10}$"))
            .WithMessage("Please enter a phone number in format: 1234121231. Phone number must be exactly 10 digits.");
    }

    public static IRuleBuilderOptions<T, string?> SnapPhoneLongFormat<T>(this IRuleBuilder<T, string?> ruleBuilder)
    {
        // Accepts only digits, from 10 to 15 of them.
        return ruleBuilder
            .SetValidator(new SnapRegularExpressionValidator<T>("^[0-9]{10,15}$"))
            .WithMessage("Phone Number must be between 10 and 15 digits.");
    }

    public static IRuleBuilderOptions<T, string?> SnapEmailAddress<T>(this IRuleBuilder<T, string?> ruleBuilder)
    {
        return ruleBuilder.SetValidator(new SnapEmailValidator<T>());
    }

    /// <summary>
    /// Unlike the other rules here, this one fails on null or empty input.
    /// </summary>
    public static IRuleBuilderOptions<T, string?> TimeZoneInfo<T>(this IRuleBuilder<T, string?> ruleBuilder)
    {
        return ruleBuilder.SetValidator(new TimeZoneInfoValidator<T>());
    }
}
