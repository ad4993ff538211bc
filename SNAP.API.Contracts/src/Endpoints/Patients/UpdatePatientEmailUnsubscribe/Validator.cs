/*
 * Defines the request that changes a patient's email opt-out flags, sent through MediatR with no
 * result value, and validates it with FluentValidation. An email address is required unless the
 * patient opts out of all email, and the shared SnapEmailAddress rule runs in every case.
 */
using System.Text.Json.Serialization;
using FluentValidation;
using MediatR;
using SNAP.API.Contracts.Validation;

namespace SNAP.API.Contracts.Endpoints.Patients.UpdatePatientEmailUnsubscribe;

public record UpdatePatientEmailUnsubscribeRequest : IRequest<Unit>
{
    /// <summary>
    /// Skipped during JSON serialization, so this key never comes from the request body and must be
    /// assigned after deserialization.
    /// </summary>
    [JsonIgnore]
    public Guid PatientKey { get; init; }

    public string EmailAddress { get; init; }

    public bool EmailAllOptOut { get; init; }

    public bool EmailPromotionalOptOut { get; init; }

}

public class Validator : AbstractValidator<UpdatePatientEmailUnsubscribeRequest>
{
    public Validator()
    {
        //EmailAddress can be " " when opting out all email notifications
        RuleFor(x => x.EmailAddress)
            .NotEmpty()
            .When(x => x.EmailAllOptOut == false)
            .WithMessage("You must enter an email address if you would like to receive any notifications.");

        // Runs whatever the opt-out flag is, so the blank value allowed above still passes through
        // SnapEmailAddress.
        RuleFor(x => x.EmailAddress).SnapEmailAddress();
    }
}
