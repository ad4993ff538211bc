/*
 * Validates a patient preferences update, checking each nested section only when it is present, so
 * an omitted section passes. The phone list gets list-wide checks plus the per-item validator, the
 * mobile device gets its own validator, and the dialer window needs its start before its end.
 */
using FluentValidation;

namespace SNAP.API.Contracts.Endpoints.Patients.UpdatePatientPreferences;

/// <summary>
/// Either bound may be null; the validator compares them only when both are set.
/// </summary>
public record PatientDialerTimePreferenceRequest
{
    public TimeSpan? DialerOnlyAfterTime { get; init; }

    public TimeSpan? DialerOnlyBeforeTime { get; init; }
}

public class Validator : AbstractValidator<UpdatePatientPreferencesRequest>
{
    public Validator()
    {
        When(x => x.MobileDevice != null, () =>
        {
            RuleFor(x => x.MobileDevice).SetValidator(new PatientMobileDeviceValidator());
        });

        When(x => x.PatientPhones != null, () =>
          {
              RuleFor(m => m.PatientPhones)
                    .Custom((patientPhones, context) =>
                    {
                        // Adds a failure but does not return, so the consent check below still
                        // runs and both messages can be reported.
                        if (patientPhones.Count > 5)
                        {
                            context.AddFailure($"A patient can have maximum 5 phone numbers.");
                        }

                        // Groups entries by number and keeps numbers whose text consent differs
                        // within the group. Example: A(true), A(false), B(true) reports A; B is
                        // alone and is skipped.
                        var groupedPhoneConsents = patientPhones
                            .GroupBy(x => x.PhoneNumber)
                            .Where(
                                g => g.Count() > 1 && g.Any(p => p.HasTextConsent != g.First().HasTextConsent)
                            )
                            .Select(g => g.Key);

                        if (groupedPhoneConsents.Any())
                        {
                            context.AddFailure(
                                $"Matching phone numbers must have matching consent. " +
                                $"The Text Messaging Consent does not match on the following phone numbers: {string.Join(", ", groupedPhoneConsents)}"
                            );
                        }
                    });

              RuleForEach(m => m.PatientPhones)
                    .SetValidator(new PatientPhoneRequestValidator());
          });

        When(m => m.PatientDialerTimePreference != null, () =>
        {
            RuleFor(m => m.PatientDialerTimePreference)
                .Custom((dialerTimePreference, context) => {

                    if (dialerTimePreference != null) {

                        // Equal times fail too, e.g. after 09:00 and before 09:00, because the
                        // comparison is >=.
                        if (dialerTimePreference.DialerOnlyAfterTime.HasValue
                            && dialerTimePreference.DialerOnlyBeforeTime.HasValue
                            && dialerTimePreference.DialerOnlyAfterTime >= dialerTimePreference.DialerOnlyBeforeTime) {

                            context.AddFailure($"Call After time must be before Call Before time.");
                        }
                    }
                });
        });
    }
}
