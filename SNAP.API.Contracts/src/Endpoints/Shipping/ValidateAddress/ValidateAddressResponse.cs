/*
 * Address-validation reply holding one of three outcomes.
 */
using System.Text.Json.Serialization;

namespace SNAP.API.Contracts.Endpoints.Shipping.ValidateAddress;

public record ValidateAddressResponse
{
    /// <summary>
    /// Status is written as the member name text rather than its number.
    /// </summary>
    [JsonConverter(typeof(JsonStringEnumConverter))]
    public ValidationResultStatus Status { get; init; }
    
    public enum ValidationResultStatus
    {
        /// <summary>
        /// CouldNotValidate is value 0, so it is the default when Status is unset.
        /// </summary>
        CouldNotValidate,
        Valid,
        Invalid
    }
}
