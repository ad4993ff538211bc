namespace SNAP.API.Contracts.Endpoints.Users.Delete;

/// <summary>
/// The delete user API response.
/// </summary>
public record DeleteUserApiResponse {

}
