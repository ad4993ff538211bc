/*
 * MediatR request asking for the sales dialers tied to one patient key.
 */
using MediatR;

namespace SNAP.API.Contracts.Endpoints.Patients.GetPatientSalesDialers;

public record GetPatientSalesDialersRequest : IRequest<GetPatientSalesDialersResponse>
{
    public Guid PatientKey { get; init; }
}
