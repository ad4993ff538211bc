namespace SNAP.API.Contracts.Endpoints.Patients.GetPatient;

/// <summary>
/// Object to manage scheduled shipping program records
/// </summary>
public record PatientScheduledShippingProgramResponse
{
    /// <summary>
    /// Primary key, this is a surrogate key mapping to the "actual" id
    /// </summary>
    public required Guid Key { get; init; } = default!;

    /// <summary>
    /// Name of the prduct eligible for scheduled shipping
    /// </summary>
    public string? Name { get; init; }

    /// <summary>
    /// Description of the scheduled shipping program
    /// </summary>
    public string? Description { get; init; }

    /// <summary>
    /// Whether or not the patient is opted-in to the program
    /// </summary>
    public bool OptIn { get; init; }
}
