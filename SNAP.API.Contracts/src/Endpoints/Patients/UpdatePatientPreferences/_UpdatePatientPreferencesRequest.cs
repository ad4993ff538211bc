using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using MediatR;
using SNAP.API.Contracts.Models;

namespace SNAP.API.Contracts.Endpoints.Patients.UpdatePatientPreferences;

/// <summary>
/// Request to update patient preferences
/// </summary>
public record UpdatePatientPreferencesRequest : IRequest
{
    /// <summary>
    /// Key of the Patient that is being updated
    /// </summary>
    [JsonIgnore]
    public Guid PatientKey { get; init; }
    /// <summary>
    /// Toggles setting all email opt-outs (promotional and transactional). Case only where true is valid, because there is no opting back in, you must unsubscribe from each individual email type. 
    /// </summary>
    public bool EmailAllOptOut { get; init; }
    /// <summary>
    /// Toggles opt-out of promotional emails
    /// </summary>
    public bool? EmailPromotionalOptOut { get; init; }
    /// <summary>
    /// Toggles text message opt-in
    /// </summary>
    [Obsolete("Use PatientPhones list instead. This was made obsolete with the release of the UniqueConsentPerPhone FF.")]
    public bool TextMessagingOptIn { get; init; }
    /// <summary>
    /// List of OptIns for different scheduled shipping programs (i.e. medications)
    /// </summary>
    public List<PatientScheduledShippingProgramRequest> ScheduledShippingPrograms { get; init; }
    /// <summary>
    /// Mobile device to be registered for app notifications
    /// </summary>
    public PatientMobileDeviceRequest MobileDevice { get; init; }
    /// <summary>
    /// The patient phone List for patient
    /// </summary>
    public List<PatientPhoneRequest> PatientPhones { get; init; }
    /// <summary>
    /// Patient dialer time Preference
    /// </summary>
    public PatientDialerTimePreferenceRequest PatientDialerTimePreference { get; init; }
    
    /// <summary>
    /// ScheduledShippingPrograms starts as an empty list so code reading the request can iterate it
    /// without a null check when the field is left out; the other lists and objects stay null
    /// unless sent.
    /// </summary>
    public UpdatePatientPreferencesRequest()
    {
        // An explicit null in the JSON body can still replace this empty list after construction,
        // so it is only a default.
        ScheduledShippingPrograms = new List<PatientScheduledShippingProgramRequest>();
    }
}

/// <summary>
/// Scheduled Shipping Program request model
/// </summary>
public record PatientScheduledShippingProgramRequest
{
    /// <summary>
    /// Key of the Scheduled Shipping Program
    /// </summary>
    public Guid Key { get; init; }
    /// <summary>
    /// Opt-in for scheduled shipping program
    /// </summary>
    public bool OptIn { get; init; }
}

/// <summary>
/// Mobile Device request model
/// </summary>
public record PatientMobileDeviceRequest
{
    /// <summary>
    /// Unique token for device
    /// </summary>
    public string Token { get; init; }
    /// <summary>
    /// Platform the device is on (i.e. ios, android)
    /// </summary>
    [JsonConverter(typeof(JsonStringEnumConverter))]
    public MobileDevicePlatform Platform { get; init; }
    /// <summary>
    /// Flag if patient has opted in to push notifications via this device
    /// </summary>
    public bool OptIn { get; init; }
}

/// <summary>
/// Patient Phone request model
/// </summary>
public record PatientPhoneRequest
{
    /// <summary>
    /// Unique key of patient phone
    /// </summary>
    public Guid? Key { get; init; }
    /// <summary>
    /// The Phone Number for a patient
    /// </summary>
    public string PhoneNumber { get; init; }
    /// <summary>
    /// The Flag for Patient Phone whether a patient has consent to a phone number.
    /// </summary>
    public bool? HasTextConsent { get; init; }
    /// <summary>
    /// The Sort Order of Patient Phone to showcase phone number in order of 0-4.
    /// </summary>
    public int SortOrder { get; init; }
    /// <summary>
    /// The phone type key of the phone number
    /// </summary>
    public Guid PhoneTypeKey { get; init; }
}
