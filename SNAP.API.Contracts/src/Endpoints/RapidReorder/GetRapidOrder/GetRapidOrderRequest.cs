/*
 * MediatR request for a patient's rapid order, optionally narrowed to one visit and tied to a
 * sales dialer.
 */
using MediatR;

namespace SNAP.API.Contracts.Endpoints.RapidReorder.GetRapidOrder;

public record GetRapidOrderRequest : IRequest<GetRapidOrderResponse>
{
    public Guid PatientKey { get; init; }
    public Guid? RapidReorderVisitKey { get; init; }
    public Guid SalesDialerKey { get; init; }
}
