/*
 * MediatR request that registers a patient's mobile device push token; the validator requires a
 * defined platform value and a non-empty token.
 */
using System.Text.Json.Serialization;

using FluentValidation;

using MediatR;

using SNAP.API.Contracts.Models;

namespace SNAP.API.Contracts.Endpoints.Mobile.AddMobileDevice;

public record AddMobileDeviceRequest : IRequest
{
    /// <summary>
    /// Excluded from JSON, so the patient key is not read from the request body.
    /// </summary>
    [JsonIgnore]
    public required Guid PatientKey { get; init; }

    /// <summary>
    /// Platform travels as the enum member name instead of a number.
    /// </summary>
    [JsonConverter(typeof(JsonStringEnumConverter))]
    public required MobileDevicePlatform Platform { get; init; }

    public required string Token { get; init; }
}

public class Validator : AbstractValidator<AddMobileDeviceRequest>
{
    public Validator()
    {
        // IsInEnum rejects numeric values that match no defined platform member.
        RuleFor(x => x.Platform)
            .NotNull()
            .IsInEnum();

        RuleFor(x => x.Token)
            .NotEmpty();
    }
}
