/*
 * MediatR request keyed by patient, email-queue entry and sales-dialer entry; its handler returns
 * GetScheduledShippingAuthorizationResponse.
 */
using MediatR;

namespace SNAP.API.Contracts.Endpoints.Patients.GetScheduledShippingAuthorization;
public record GetScheduledShippingAuthorizationRequest : IRequest<GetScheduledShippingAuthorizationResponse>
{
   public Guid PatientKey { get; init; }
   public Guid EmailQueueKey { get; init; }
   public Guid SalesDialerKey { get; init; }
}
