/*
 * MediatR request that carries one patient key and expects a GetPatientResponse.
 */
using MediatR;

namespace SNAP.API.Contracts.Endpoints.Patients.GetPatient;

public record GetPatientRequest : IRequest<GetPatientResponse>
{
    public Guid PatientKey { get; set; }
}
