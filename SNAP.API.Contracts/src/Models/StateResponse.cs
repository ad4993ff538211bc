/*
 * Response shape for a state: its key, name and code.
 */
namespace SNAP.API.Contracts.Models
{
    public record StateResponse
    {
        public Guid Key { get; set; }

        public string Name { get; init; }

        /// <summary>
        /// Empty, not null, when unset.
        /// </summary>
        public string Code { get; set; } = string.Empty;
    }
}
