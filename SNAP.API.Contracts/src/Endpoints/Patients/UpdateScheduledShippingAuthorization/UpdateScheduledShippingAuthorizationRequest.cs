/*
 * Carries one patient's scheduled-shipping authorization flag and sales dialer key; PatientKey is
 * kept out of the JSON body.
 */
using MediatR;
using System.Text.Json.Serialization;

namespace SNAP.API.Contracts.Endpoints.Patients.UpdateScheduledShippingAuthorization;

public record UpdateScheduledShippingAuthorizationRequest : IRequest
{
    [JsonIgnore]
    public Guid PatientKey { get; init; }
    public Guid SalesDialerKey { get; init; }
    public bool IsScheduledShippingAuthorized { get; init; }
}
