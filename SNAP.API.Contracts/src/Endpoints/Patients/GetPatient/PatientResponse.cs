using System.ComponentModel.DataAnnotations;
using SNAP.API.Contracts.Models;

namespace SNAP.API.Contracts.Endpoints.Patients.GetPatient;

/// <summary>
/// Response shape for a single patient. Collections and the billing address default to empty
/// instances rather than null, so a payload that omits them still yields usable values.
/// </summary>
public record PatientResponse
{
    /// <summary>
    /// Primary key, this is a surrogate key mapping to the "actual" id
    /// </summary>
    public required Guid Key { get; init; } = default!;

    /// <summary>
    /// Patient ID. This is currently a copy of the patient number
    /// </summary>
    [Range(0, long.MaxValue)]
    public required long Id { get; init; } = default!;

    /// <summary>
    /// The patients first name
    ///</summary>
    public string FirstName { get; init; } = string.Empty;

    /// <summary>
    /// The patients preferred first name
    ///</summary>
    public string? PreferredFirstName { get; init; }

    /// <summary>
    /// The patients last/family name
    ///</summary>
    public string LastName { get; init; } = string.Empty;

    /// <summary>
    /// The patients middle name
    ///</summary>
    public string? MiddleName { get; init; }

    /// <summary>
    /// The patients Suffix
    ///</summary>
    public string? Suffix { get; init; }

    /// <summary>
    /// The patients mobile/cell/sms phone
    /// </summary>
    [Obsolete("Use Phones list instead. This was made obsolete with the release of the UniqueConsentPerPhone FF.")]
    public string? MobilePhone { get; init; }

    /// <summary>
    /// The patients home phone
    /// </summary>
    [Obsolete("Use Phones list instead. This was made obsolete with the release of the UniqueConsentPerPhone FF.")]
    public string? Phone { get; init; }

    /// <summary>
    /// The patients email address
    /// </summary>
    public string? EmailAddress { get; init; }

    /// <summary>
    /// The first name of the patients caregiver
    /// </summary>
    public string? CaregiverFirstName { get; init; }

    /// <summary>
    /// The last name of the patients caregiver
    /// </summary>
    public string? CaregiverLastName { get; init; }

    /// <summary>
    /// The email of the patients caregiver
    /// </summary>
    public string? CaregiverEmail { get; init; }

    /// <summary>
    /// The phone of the patients caregiver
    /// </summary>
    public string? CaregiverPhone { get; init; }

    /// <summary>
    /// The time of day the patient will not allow calls after
    /// </summary>
    public TimeSpan? DialerOnlyAfterTime { get; init; }

    /// <summary>
    /// The time of day the patient will not allow calls before
    /// </summary>
    public TimeSpan? DialerOnlyBeforeTime { get; init; }

    /// <summary>
    /// The language agents are scripted to use when asking for patient consent to text of their home phone number
    /// </summary>
    [Obsolete("Use TextMessagingConsentScript instead. This was made obsolete with the release of the UniqueConsentPerPhone FF.")]
    public string? TextMessagingConsentScript { get; init; }

    /// <summary>
    /// Denotes the patient opted out of all emails
    /// </summary>
    public bool? EmailAllOptOut { get; init; }

    /// <summary>
    /// Denotes the patient opted out of promotional emails
    /// </summary>
    public bool? EmailPromotionalOptOut { get; init; }

    /// <summary>
    /// Denotes the patient opted in to text messaging
    /// </summary>
    [Obsolete("Use Phones list instead. This was made obsolete with the release of the UniqueConsentPerPhone FF.")]
    public bool? TextMessagingOptIn { get; init; }
    
    /// <summary>
    /// The language agents are scripted to use when asking for patient consent to Scheduled Shipping programs
    /// </summary>
    public string? ScheduledShippingAuthorizationScript { get; init; }

    /// <summary>
    /// List of Scheduled Shipping programs that the patient may register to join
    /// </summary>
    public List<PatientScheduledShippingProgramResponse> ScheduledShippingPrograms { get; init; } = [];

    /// <summary>
    /// The patient's billing address
    /// </summary>
    public AddressResponse BillingAddress { get; init; } = new();

    /// <summary>
    /// The language agents are scripted to use when asking for patient consent for US phone numbers
    /// </summary>
    public string? TextMessagingPerPhoneConsentScript { get; init; }

    /// <summary>
    /// Each patient phone carries its own text consent flag, replacing the obsolete single mobile
    /// and home phone fields and the patient-wide text opt-in. Entries carry a SortOrder for
    /// ordering, and the list defaults to empty rather than null.
    /// </summary>
    public List<PhoneResponse> Phones { get; init; } = [];
}
