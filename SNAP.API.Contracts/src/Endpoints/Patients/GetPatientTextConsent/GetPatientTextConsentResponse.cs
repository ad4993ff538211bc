/*
 * Immutable record with a patient's text-messaging consent data: name, consent script, per-phone
 * entries, a flag and an advertisement. MobilePhone and TextMessagingOptIn are marked Obsolete, so
 * code that reads them gets compiler warnings.
 */
using SNAP.API.Contracts.Models;

namespace SNAP.API.Contracts.Endpoints.Patients.GetPatientTextConsent;

public record GetPatientTextConsentResponse
{
    public Guid Key { get; init; }
    public string FullName { get; init; }

    [Obsolete(
        "Use Patient Phones list instead. This was made obsolete with the release of the UniqueConsentPerPhone FF.")]
    public string MobilePhone { get; init; }

    public string TextMessagingConsentScript { get; init; }

    [Obsolete(
        "Use Patient Phones list instead. This was made obsolete with the release of the UniqueConsentPerPhone FF.")]
    public bool? TextMessagingOptIn { get; init; }

    /// <summary>
    /// Starts as an empty list, so readers see no phones instead of null when it is not set.
    /// </summary>
    public List<PatientPhoneResponse> PatientPhones { get; init; } = [];

    public bool UniqueConsentPerPhoneEnabled { get; init; }

    public AdvertisementResponse Advertisement { get; init; }
};
