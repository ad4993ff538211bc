/*
 * MediatR request for one patient's orders, answered by GetOrdersResponse; its validator rejects
 * Guid.Empty as the patient key.
 */
using FluentValidation;

using MediatR;

namespace SNAP.API.Contracts.Endpoints.Orders.GetOrders;

public record GetOrdersRequest : IRequest<GetOrdersResponse>
{
	public required Guid PatientKey { get; init; }
}

public class Validator : AbstractValidator<GetOrdersRequest>
{
	public Validator()
	{
		RuleFor(r => r.PatientKey).NotEqual(Guid.Empty);
	}
}
