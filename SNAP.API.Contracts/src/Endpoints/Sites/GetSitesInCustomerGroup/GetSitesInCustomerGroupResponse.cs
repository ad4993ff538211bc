/*
 * Response built on the shared ListResponse base, typed by nested CustomerSite.
 */
using SNAP.API.Contracts.Models;

namespace SNAP.API.Contracts.Endpoints.Sites.GetSitesInCustomerGroup;

public record GetSitesInCustomerGroupResponse : ListResponse<GetSitesInCustomerGroupResponse.CustomerSite>
{
    public record CustomerSite
    {
        /// <summary>
        /// Key is settable after creation, unlike init-only Name.
        /// </summary>
        public Guid Key { get; set; }
        public string Name { get; init; } = string.Empty;
    }
}
