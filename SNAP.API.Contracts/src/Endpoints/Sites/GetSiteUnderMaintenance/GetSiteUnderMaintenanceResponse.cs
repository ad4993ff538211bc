/*
 * Response record holding a single flag that reports the maintenance state.
 */
namespace SNAP.API.Contracts.Endpoints.Sites.GetSiteUnderMaintenance;

public record GetSiteUnderMaintenanceResponse
{
    public bool IsUnderMaintenance { get; init; }
}
