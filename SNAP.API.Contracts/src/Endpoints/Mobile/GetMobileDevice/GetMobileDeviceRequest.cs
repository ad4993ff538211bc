/*
 * MediatR request answered by GetMobileDeviceResponse, keyed by patient, platform and an optional
 * token.
 */
using System.Text.Json.Serialization;
using MediatR;
using SNAP.API.Contracts.Models;

namespace SNAP.API.Contracts.Endpoints.Mobile.GetMobileDevice;

public record GetMobileDeviceRequest : IRequest<GetMobileDeviceResponse>
{
	/// <summary>
	/// JsonIgnore keeps all three values out of JSON, so they are set only in code.
	/// </summary>
	[JsonIgnore]
	public Guid PatientKey { get; init; }

	[JsonIgnore]
	public MobileDevicePlatform Platform { get; init; }

	[JsonIgnore]
	public string? Token { get; init; }
}
