namespace SNAP.API.Contracts.Endpoints.Patients.GetPatient;

/// <summary>
/// Object to manage patient phone records
/// </summary>
public record PhoneResponse
{
    /// <summary>
    /// Primary key, this is a surrogate key mapping to the "actual" id
    /// </summary>
    public required Guid Key { get; init; } = default!;

    /// <summary>
    /// Telephone number of the patient
    /// </summary>
    public required string PhoneNumber { get; init; }

    /// <summary>
    /// Whether the patient consented to text messages on this number
    /// </summary>
    public bool? HasTextConsent { get; init; }

    /// <summary>
    /// Order of the patient phone records
    /// </summary>
    public required int SortOrder { get; init; }

    /// <summary>
    /// Foreign key reference to phone type
    /// </summary>
    public required Guid PhoneTypeKey { get; init; }

    /// <summary>
    /// Category of patient phone
    /// </summary>
    public string? PhoneTypeName { get; init; }
}
