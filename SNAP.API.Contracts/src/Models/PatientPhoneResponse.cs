/*
 * Describes one patient phone number with its type, its text-message consent flag and its display
 * sort order.
 */
namespace SNAP.API.Contracts.Models;

public record PatientPhoneResponse
{
    public Guid Key { get; init; }

    public string PhoneNumber { get; init; }

    public bool HasTextConsent { get; init; }

    public int SortOrder { get; init; }

    public Guid PhoneTypeKey { get; init; }

    public string PhoneTypeName { get; init; }
}
