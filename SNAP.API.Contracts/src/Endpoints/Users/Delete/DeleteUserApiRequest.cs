using FluentValidation;
using MediatR;
using SNAP.API.Contracts.Validation;

namespace SNAP.API.Contracts.Endpoints.Users.Delete;

/// <summary>
/// The delete user API request.
/// </summary>
public record DeleteUserApiRequest : IRequest<DeleteUserApiResponse> {

    /// <summary>
    /// Login email of the user
    /// </summary>
    public string LoginEmail { get; init; }

    /// <summary>
    /// AD GUID of the user
    /// </summary>
    public Guid? AzureAdObjectId { get; init; }

    /// <summary>
    /// List of site Prnumbers the user needs access to
    /// </summary>
    public IList<string> Sites { get; init; } = new List<string>();

}
