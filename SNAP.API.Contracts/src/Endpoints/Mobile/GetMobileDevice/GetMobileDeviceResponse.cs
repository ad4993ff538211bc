/*
 * Response shape for a patient's mobile device: its platform, push token and notification opt-in
 * flag.
 */
using System.Text.Json.Serialization;

using SNAP.API.Contracts.Models;

namespace SNAP.API.Contracts.Endpoints.Mobile.GetMobileDevice;

public record GetMobileDeviceResponse
{
    /// <summary>
    /// Written as the enum member name, the same way AddMobileDeviceRequest reads it.
    /// </summary>
    [JsonConverter(typeof(JsonStringEnumConverter))]
    public required MobileDevicePlatform Platform { get; init; }

    public required string Token { get; init; }

    public required Boolean OptInForNotifications { get; init; }
}
