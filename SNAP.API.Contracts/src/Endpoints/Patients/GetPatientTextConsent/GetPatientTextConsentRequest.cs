/*
 * MediatR request naming a patient and an email-queue entry; its handler returns
 * GetPatientTextConsentResponse.
 */
using MediatR;

namespace SNAP.API.Contracts.Endpoints.Patients.GetPatientTextConsent;
public record GetPatientTextConsentRequest : IRequest<GetPatientTextConsentResponse>
{
   public Guid PatientKey { get; init; }
   public Guid EmailQueueKey { get; init; }
}
