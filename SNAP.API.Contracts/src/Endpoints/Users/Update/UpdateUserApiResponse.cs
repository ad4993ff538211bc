using SNAP.API.Contracts.Validation;

namespace SNAP.API.Contracts.Endpoints.Users.Update;

/// <summary>
/// The update user API response.
/// </summary>
public record UpdateUserApiResponse {
}
