/*
 * Validates a single phone entry; the preferences validator applies it to each item of the
 * patient's phone list.
 */
using FluentValidation;
using SNAP.API.Contracts.Validation;

namespace SNAP.API.Contracts.Endpoints.Patients.UpdatePatientPreferences;

public class PatientPhoneRequestValidator : AbstractValidator<PatientPhoneRequest>
{
    public PatientPhoneRequestValidator()
    {
        RuleFor(x => x.PhoneNumber)
               .NotNull()
               .SnapPhoneLongFormat();

        // The 1 to 5 range matches the parent validator's limit of five phones per patient.
        RuleFor(x => x.SortOrder)
                .NotNull()
                .InclusiveBetween(1, 5);

        RuleFor(x => x.PhoneTypeKey)
            .NotNull()
            .NotEmpty();
    }
}
