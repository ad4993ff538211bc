/*
 * MediatR request to update a user, answered with an UpdateUserApiResponse.
 */
using MediatR;

namespace SNAP.API.Contracts.Endpoints.Users.Update
{
    public record UpdateUserApiRequest : IRequest<UpdateUserApiResponse>
    {
        public string LoginEmail { get; init; }

        public Guid? AzureAdObjectId { get; init; }

        /// <summary>
        /// Defaults to an empty list rather than null.
        /// </summary>
        public IList<string> Sites { get; init; } = [];
    }
}
