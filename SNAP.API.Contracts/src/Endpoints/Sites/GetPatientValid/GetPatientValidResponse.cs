/*
 * Result record with an error message and a validity flag defaulting to false.
 */
namespace SNAP.API.Contracts.Endpoints.Sites.GetPatientValid;

public record GetPatientValidResponse
{
    public bool IsValid { get; init; } = false;
    public string ErrorMessage { get; init; }
}
