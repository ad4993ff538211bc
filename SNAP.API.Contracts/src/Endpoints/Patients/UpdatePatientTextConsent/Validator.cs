using System;
using FluentValidation;
using SNAP.API.Contracts.Validation;

namespace SNAP.API.Contracts.Endpoints.Patients.UpdatePatientTextConsent;

/// <summary>
/// Validates a text-consent update: the legacy MobilePhone path applies only when PatientPhones is
/// absent, and a PatientPhones list is capped at five entries.
/// </summary>
public class Validator : AbstractValidator<UpdatePatientTextConsentRequest>
{
    public Validator()
    {
        // Use MobilePhone when TextMessagingOptIn is being set to true
        When(x => x.TextMessagingOptIn && x.PatientPhones == null,
            () => RuleFor(x => x.MobilePhone).NotEmpty());
        // Validate MobilePhone format when PatientPhones is null or not sent
        When(m => m.PatientPhones == null,
            () => RuleFor(x => x.MobilePhone).SnapPhone());
        // Limit patient phone to max 5
        RuleFor(m => m.PatientPhones)
            .Must(m => m == null || m.Count <= 5)
            .WithMessage("A patient can have maximum 5 phone numbers.");
        // Validate phone numbers
        When(m => m != null,
            () => RuleForEach(m => m.PatientPhones).ChildRules(phone =>
            {
                // An entry with no PhoneNumber must carry a Key, so it refers to an existing phone
                // rather than adding a blank one.
                phone.When(m => string.IsNullOrEmpty(m.PhoneNumber),
                    () => phone.RuleFor(p => p.Key).NotNull().NotEmpty());
                // An entry without a Key is a new phone, so it must supply a number in the long
                // format; together with the rule above, every entry has a Key, a number or both.
                phone.When(m => !m.Key.HasValue, () => phone.RuleFor(p => p.PhoneNumber).NotEmpty());
                phone.When(m => !m.Key.HasValue, () => phone.RuleFor(p => p.PhoneNumber)
                    .SnapPhoneLongFormat());
            }));
    }
}
