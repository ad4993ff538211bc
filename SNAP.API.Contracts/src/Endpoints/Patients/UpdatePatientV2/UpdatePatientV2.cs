/*
 * Defines the request for updating a patient's billing address, email and caregiver contact
 * details, and a FluentValidation validator for it. PatientKey is excluded from JSON, so callers
 * must set it outside the payload.
 */
using FluentValidation;
using MediatR;
using SNAP.API.Contracts.Models;
using SNAP.API.Contracts.Validation;
using System.Text.Json.Serialization;

namespace SNAP.API.Contracts.Endpoints.Patients.UpdatePatientV2;

public record UpdatePatientRequest: IRequest
{
    [JsonIgnore]
    public Guid PatientKey { get; init; }
    public AddressRequest BillingAddress { get; init; } = new AddressRequest();
    public string EmailAddress { get; init; } = null!;
    public string? CaregiverFirstName { get; init; } = null!;
    public string? CaregiverLastName { get; init; } = null!;
    public string? CaregiverEmail { get; init; } = null!;
    public string? CaregiverPhone { get; init; } = null!;
}

public class Validator : AbstractValidator<UpdatePatientRequest>
{
    public Validator()
    {
        // BillingAddress defaults to an empty AddressRequest, so an omitted field still runs the
        // nested validator; NotNull catches an explicit null.
        RuleFor(x => x.BillingAddress).NotNull().SetValidator(new AddressRequestValidator());

        RuleFor(x => x.EmailAddress)
            .NotEmpty()
            .SnapEmailAddress();

        // Unlike EmailAddress, the caregiver fields have no NotEmpty rule, so only the format
        // extensions apply.
        RuleFor(x => x.CaregiverEmail)
            .SnapEmailAddress();

        RuleFor(x => x.CaregiverPhone)
            .SnapPhoneLongFormat();
    }
}
