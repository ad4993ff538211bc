/*
 * Defines a MediatR request, answered with Unit, that records a dialer disposition for a patient,
 * together with its validator.
 */
using FluentValidation;
using MediatR;

namespace SNAP.API.Contracts.Endpoints.External.PredictiveDialer.UpdateDisposition;

public record UpdatePredictiveDialerDispositionRequest : IRequest<Unit>
{
    public int PatientId { get; init; }
    public DateTime DateOfActivity { get; init; }
    public string SystemClassification { get; init; }
    public string DialerSystemName { get; init; }
}

public class Validator : AbstractValidator<UpdatePredictiveDialerDispositionRequest>
{
    public Validator()
    {
        // NotEmpty on an int rejects only 0, so negative ids still pass.
        RuleFor(m => m.PatientId).NotEmpty();
        // Only default(DateTime) is rejected here, and unlike the UTC check elsewhere, Kind is not
        // checked.
        RuleFor(m => m.DateOfActivity).NotEmpty();
        // For strings, NotEmpty rejects null, empty and whitespace-only values.
        RuleFor(m => m.SystemClassification).NotEmpty();
        RuleFor(m => m.DialerSystemName).NotEmpty();
    }
}
