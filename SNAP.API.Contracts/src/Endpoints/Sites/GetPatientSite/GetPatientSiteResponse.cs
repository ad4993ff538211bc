/*
 * Patient and site details for a patient, plus flags for order, consent and insurance behavior.
 */
namespace SNAP.API.Contracts.Endpoints.Sites.GetPatientSite;

public record GetPatientSiteResponse
{
    public Guid Key { get; init; }
    public long Id { get; init; }
    /// <summary>
    /// EmailAddress, SnapSite and PreferredFirstName have no initializer, so they stay null unless
    /// set.
    /// </summary>
    public string EmailAddress { get; init; }
    public string SnapSite { get; init; }
    public string FirstName { get; init; } = string.Empty;
    public string PreferredFirstName { get; init; }
    public string LastName { get; init; } = string.Empty;
    public bool AlertWhenAbandoningIncompleteOrder { get; init; }
    public bool UniqueConsentPerPhoneEnabled { get; init; }
    public bool InsuranceVerificationEnabled { get; init; }
}
