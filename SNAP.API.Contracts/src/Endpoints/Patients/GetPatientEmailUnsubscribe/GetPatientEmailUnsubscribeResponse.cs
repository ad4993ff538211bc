/*
 * Immutable record holding a patient's name, email address and two email opt-out flags, all set
 * only at initialization.
 */
namespace SNAP.API.Contracts.Endpoints.Patients.GetPatientEmailUnsubscribe;

public record GetPatientEmailUnsubscribeResponse
{
    public Guid Key { get; init; }
    public string FullName { get; init; }
    public string EmailAddress { get; init; }
    public bool EmailAllOptOut { get; init; }
    public bool EmailPromotionalOptOut { get; init; }
};
