/*
 * Holds an address sent by a client, naming its state by key rather than by name.
 */
namespace SNAP.API.Contracts.Models;

public record AddressRequest
{
    public string Street1 { get; init; }
    public string Street2 { get; init; }
    public string City { get; init; }
    public Guid StateKey { get; init; }
    public string PostalCode { get; init; }
}
