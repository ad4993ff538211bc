/*
 * MediatR request pairing a patient key with an email queue key, answered by
 * GetPatientEmailUnsubscribeResponse.
 */
using MediatR;

namespace SNAP.API.Contracts.Endpoints.Patients.GetPatientEmailUnsubscribe;

public record GetPatientEmailUnsubscribeRequest : IRequest<GetPatientEmailUnsubscribeResponse>
{
    public Guid PatientKey { get; init; }
    public Guid EmailQueueKey { get; init; }
}
