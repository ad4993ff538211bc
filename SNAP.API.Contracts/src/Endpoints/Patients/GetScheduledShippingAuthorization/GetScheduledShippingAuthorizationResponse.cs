/*
 * Immutable result carrying a key, full name, scheduled-shipping authorization flag, an
 * advertisement, and the script and consent text. Properties are init-only without defaults, so
 * any left unset stay null or default.
 */
using SNAP.API.Contracts.Models;

namespace SNAP.API.Contracts.Endpoints.Patients.GetScheduledShippingAuthorization;
public record GetScheduledShippingAuthorizationResponse
{
   public Guid Key { get; init; }

   public string FullName { get; init; }
   public bool IsScheduledShippingAuthorized { get; init; }

   public AdvertisementResponse Advertisement { get; init; }

   public string ScheduledShippingAuthorizationScript { get; init; }
   public string ScheduledShippingAuthorizationConsentText { get; init; }
}
