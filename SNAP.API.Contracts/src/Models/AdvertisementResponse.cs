/*
 * Describes an advertisement: its link target plus small and full image URLs.
 */
namespace SNAP.API.Contracts.Models;
public record AdvertisementResponse
{
    public string Url { get; init; }

    public string SmallImageUrl { get; set; }

    public string FullImageUrl { get; set; }
}
