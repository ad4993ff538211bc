/*
 * The result of the availability check: a non-nullable visit key, flags for date-of-birth
 * confirmation, abandonment alerts and per-phone consent, the patient's full name and an
 * advertisement.
 */
using SNAP.API.Contracts.Models;

namespace SNAP.API.Contracts.Endpoints.RapidReorder.CheckRapidOrderAvailability;

public record CheckRapidOrderAvailabilityResponse
{
    public Guid RapidReorderVisitKey { get; init; }

    public bool DateOfBirthConfirmationRequired { get; init; }

    public bool AlertWhenAbandoningIncompleteOrder { get; init; }

    public bool UniqueConsentPerPhoneEnabled { get; init; }

    public string PatientFullName { get; init; } = default!;

    public AdvertisementResponse Advertisement { get; init; } = default!;
}
