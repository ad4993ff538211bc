/*
 * MediatR request that records one patient activity, with a FluentValidation validator that
 * rejects a missing activity type.
 */
using System.Text.Json.Serialization;

using FluentValidation;

using MediatR;

namespace SNAP.API.Contracts.Endpoints.Logging.LogActivity;

public record LogActivityRequest : IRequest<Unit>
{
    /// <summary>
    /// JSON binding skips PatientKey, so its value cannot come from the request body.
    /// </summary>
    [JsonIgnore]
    public required Guid PatientKey { get; init; }

    public required Guid ActivityTypeKey { get; init; }

    public string? DeviceInfo { get; init; }

    public string? AppVersionInfo { get; init; }

    public string? Notes { get; init; }
}

public class Validator : AbstractValidator<LogActivityRequest>
{
    public Validator()
    {
        // NotEmpty fails on Guid.Empty, so an all-zero activity type key is rejected.
        RuleFor(m => m.ActivityTypeKey)
            .NotEmpty();
    }
}
