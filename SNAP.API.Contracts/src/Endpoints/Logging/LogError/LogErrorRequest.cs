/*
 * MediatR request that reports a client-side error; the validator checks only ErrorMessage, so
 * every other field, including the patient key, may be absent.
 */
using FluentValidation;

using MediatR;

namespace SNAP.API.Contracts.Endpoints.Logging.LogError;

public record LogErrorRequest : IRequest<Unit>
{
    public Guid? PatientKey { get; init; }

    public string? DeviceInfo { get; init; }

    public string? AppVersionInfo { get; init; }

    /// <summary>
    /// Not nullable, so an omitted value stays at default rather than null.
    /// </summary>
    public DateTimeOffset OccurDate { get; init; }

    public string? ErrorMessage { get; init; }

    public string? StackTrace { get; init; }
}

public class Validator : AbstractValidator<LogErrorRequest>
{
    public Validator()
    {
        // Rejects null, empty and whitespace-only messages.
        RuleFor(m => m.ErrorMessage)
            .NotEmpty();
    }
}
