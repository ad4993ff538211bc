/*
 * Validates a patient document-added event: the event id, event type, site nickname, patient id,
 * and document key and type must all be non-empty.
 */
using FluentValidation;

namespace SNAP.API.Contracts.Endpoints.Brightree.Events.Patients.DocumentAdded;

public class Validator : AbstractValidator<BrightreePatientDocumentAddedRequest>
{
    public Validator()
    {
        RuleFor(m => m.EventActivityId).NotEmpty();
        // A default DateTime fails NotEmpty, and a Local or Unspecified Kind fails the Must check
        // even when the instant is right.
        RuleFor(m => m.EventDateTimeUtc).NotEmpty().Must(m => m.Kind == DateTimeKind.Utc).WithMessage("UTC date expected.");
        RuleFor(m => m.EventType).NotEmpty();
        RuleFor(m => m.Customer.SiteNickName).NotEmpty();
        RuleFor(m => m.Patient.BrightreeId).NotEmpty();
        RuleFor(m => m.EventData.DocumentKey).NotEmpty();
        RuleFor(m => m.EventData.DocumentType).NotEmpty();
    }
}
