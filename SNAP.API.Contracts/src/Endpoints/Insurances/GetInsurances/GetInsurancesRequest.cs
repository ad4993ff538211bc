/*
 * Describes the MediatR request for a patient's insurances, and its validation rejects a patient
 * key of Guid.Empty.
 */
using FluentValidation;
using MediatR;

namespace SNAP.API.Contracts.Endpoints.Insurances.GetInsurances;

public record GetInsurancesRequest : IRequest<GetInsurancesResponse>
{
    public Guid PatientKey { get; init; }
}

public class Validator : AbstractValidator<GetInsurancesRequest>
{
    public Validator()
    {
        RuleFor(r => r.PatientKey).NotEqual(Guid.Empty);
    }
}
