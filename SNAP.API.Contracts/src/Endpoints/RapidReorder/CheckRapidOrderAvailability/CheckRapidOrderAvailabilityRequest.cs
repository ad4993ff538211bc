/*
 * A MediatR request asking whether a rapid reorder is available, answered with
 * CheckRapidOrderAvailabilityResponse, plus FluentValidation rules for its body fields.
 */
using System.Text.Json.Serialization;

using FluentValidation;

using MediatR;

namespace SNAP.API.Contracts.Endpoints.RapidReorder.CheckRapidOrderAvailability;

public record CheckRapidOrderAvailabilityRequest : IRequest<CheckRapidOrderAvailabilityResponse>
{
    /// <summary>
    /// The serializer ignores this, so the request body can never set it.
    /// </summary>
    [JsonIgnore]
    public Guid PatientKey { get; init; }

    public Guid? RapidReorderVisitKey { get; init; }

    public Guid SalesDialerKey { get; init; }

    public Guid? TextMessageQueueKey { get; init; }

    public Guid? EmailQueueKey { get; init; }

    public string IpAddress { get; init; } = default!;
}

public class Validator : AbstractValidator<CheckRapidOrderAvailabilityRequest>
{
    public Validator()
    {
        RuleFor(r => r.SalesDialerKey).NotEmpty();
        // This rule checks the whole request and fails only when both queue keys are null.
        RuleFor(r => r)
            .Must(r => r.TextMessageQueueKey != null || r.EmailQueueKey != null);
    }
}
