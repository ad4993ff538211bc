/*
 * MediatR request whose handler returns the identified patient's logo as bytes.
 */
using System.Text.Json.Serialization;
using MediatR;

namespace SNAP.API.Contracts.Endpoints.Patients.GetLogo;

public record GetLogoRequest : IRequest<byte[]>
{
    /// <summary>
    /// System.Text.Json skips this key, so it must be set outside the body.
    /// </summary>
    [JsonIgnore]
    public Guid PatientKey { get; set; }
}
