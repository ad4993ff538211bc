namespace SNAP.API.Contracts.Endpoints.Users.Create;

/// <summary>
/// Create User response model
/// </summary>
public record CreateUserResponse {

    /// <summary>
    /// User key of the created user
    /// </summary>
    public Guid Key { get; set; }
}
