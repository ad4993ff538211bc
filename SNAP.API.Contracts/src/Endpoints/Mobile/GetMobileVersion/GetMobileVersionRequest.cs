/*
 * Carries an optional current version string; the MediatR answer holds a flag to prevent use and
 * an optional message.
 */
using MediatR;

namespace SNAP.API.Contracts.Endpoints.Mobile.GetMobileVersion;

public record GetMobileVersionRequest : IRequest<GetMobileVersionResponse>
{
	public string? CurrentVersion { get; init; }
}

public record GetMobileVersionResponse
{
	public bool PreventUse { get; init; }
	public string? Message { get; init; }
}
