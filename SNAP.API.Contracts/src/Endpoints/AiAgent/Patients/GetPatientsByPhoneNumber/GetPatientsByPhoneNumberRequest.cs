/*
 * MediatR request for finding patients by phone number, answered with the list response and
 * checked by a FluentValidation rule.
 */
using FluentValidation;
using MediatR;
using SNAP.API.Contracts.Models;

namespace SNAP.API.Contracts.Endpoints.AiAgent.Patients.GetPatientsByPhoneNumber;

public record AiAgentGetPatientsByPhoneNumberRequest : IRequest<AiAgentGetPatientsByPhoneNumberResponse>
{
    public string PatientPhoneNumber { get; init; } = default!;
}

public class Validator : AbstractValidator<AiAgentGetPatientsByPhoneNumberRequest>
{
    public Validator()
    {
        // NotEmpty rejects null, empty and whitespace-only values. The number's format is not
        // checked.
        RuleFor(x => x.PatientPhoneNumber).NotEmpty();
    }
}
