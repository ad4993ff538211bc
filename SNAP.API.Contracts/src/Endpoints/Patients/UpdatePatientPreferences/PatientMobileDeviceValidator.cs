/*
 * Validates one mobile device entry: the token must be non-empty and the platform must be a
 * defined enum value.
 */
using FluentValidation;
using SNAP.API.Contracts.Models;

namespace SNAP.API.Contracts.Endpoints.Patients.UpdatePatientPreferences;

public class PatientMobileDeviceValidator : AbstractValidator<PatientMobileDeviceRequest>
{
    public PatientMobileDeviceValidator()
    {
        RuleFor(x => x.Token)
            .NotEmpty();

        RuleFor(x => x.Platform)
            .NotNull()
            .IsInEnum();
    }
}
