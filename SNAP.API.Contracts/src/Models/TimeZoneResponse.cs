/*
 * Time zone id and display name; Id defaults to empty.
 */
namespace SNAP.API.Contracts.Models
{
    public record TimeZoneResponse
    {
        public string Id { get; set; } = string.Empty;

        public string DisplayName { get; init; } 
    }
}
