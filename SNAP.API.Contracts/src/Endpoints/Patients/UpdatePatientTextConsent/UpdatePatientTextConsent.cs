using MediatR;
using System.Text.Json.Serialization;

namespace SNAP.API.Contracts.Endpoints.Patients.UpdatePatientTextConsent;

/// <summary>
/// The key is set on the server side, and PatientPhones can be null, so an empty request may leave
/// every consent unchanged.
/// </summary>
public record UpdatePatientTextConsentRequest : IRequest
{
    [JsonIgnore]
    public Guid PatientKey { get; init; }

    /// <summary>
    /// this isn't used anymore
    /// </summary>
    [Obsolete("Use Patient Phones list instead. This was made obsolete with the release of the UniqueConsentPerPhone FF.")]
    public string MobilePhone { get; init; } = null!;

    /// <summary>
    /// This affects whether we send SNAPs with the link to order a test in the future.  By default,
    /// this would be true.  If the caller wants to make sure future SNAP messages do not include a link
    /// then this can be false.  This would mean we are sending the text message but with content that doesn't
    /// contain any links (an informational message).
    /// </summary>
    [Obsolete("Use Patient Phones list instead. This was made obsolete with the release of the UniqueConsentPerPhone FF.")]
    public bool TextMessagingOptIn { get; init; }

    /// <summary>
    /// List of all the patient's phone numbers.
    /// </summary>
    public List<UpdatePatientTextConsentRequestPhone>? PatientPhones { get; init; }
}

/// <summary>
/// A missing Key means the match falls back to PhoneNumber, so at least one of the two should be
/// supplied. HasTextConsent defaults to false whenever it is omitted.
/// </summary>
public record UpdatePatientTextConsentRequestPhone
{
    /// <summary>
    /// Key for the patient phone. If you don't supply a key then we will just match on phone number.
    /// </summary>
    public Guid? Key { get; init; }

    /// <summary>
    /// The phone number.
    /// </summary>
    public string? PhoneNumber { get; init; }

    /// <summary>
    /// This affects whether we send SNAPs with the link to order a test in the future.  By default,
    /// this would be true.  If the caller wants to make sure future SNAP messages do not include a link
    /// then this can be false.  This would mean we are sending the text message but with content that doesn't
    /// contain any links (an informational message).
    /// </summary>
    public bool HasTextConsent { get; init; }
}
