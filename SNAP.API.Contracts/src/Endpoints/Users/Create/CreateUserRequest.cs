using MediatR;
using SNAP.API.Contracts.Validation;

namespace SNAP.API.Contracts.Endpoints.Users.Create;

/// <summary>
/// Create User Request model
/// </summary>
public record CreateUserRequest : IRequest<CreateUserResponse> {

    /// <summary>
    /// User's first name
    /// </summary>
    public string FirstName { get; init; }

    /// <summary>
    /// User's Last name
    /// </summary>
    public string LastName { get; init; }

    /// <summary>
    /// User's email address, used to log in
    /// </summary>
    public string LoginEmail { get; init; }

    /// <summary>
    /// User's password, required unless AzureAdObjectId has value
    /// </summary>
    public string Password { get; init; }

    /// <summary>
    /// User's Azure AD GUID, required unless Password has value
    /// </summary>
    public Guid? AzureAdObjectId { get; init; }

    /// <summary>
    /// Key of the user's role
    /// </summary>
    public Guid RoleKey { get; init; }

    /// <summary>
    /// User's display timezone
    /// </summary>
    public string DisplayTimeZone { get; init; } = TimeZoneInfo.Local.Id;

    /// <summary>
    /// Sites the user should have access to
    /// </summary>
    public IList<string> Sites { get; init; } = new List<string>();

    /// <summary>
    /// Login email of the user to copy settings, access, schedule sets from. Optional.
    /// </summary>
    public string CopyFromUser { get; init; }
}
