/*
 * Sends an address to clients with the state expanded into a StateResponse instead of a key.
 */
namespace SNAP.API.Contracts.Models;

public class AddressResponse
{
    public string Street1 { get; set; }
    public string Street2 { get; set; }
    public string City { get; set; }

    public StateResponse State { get; set; }

    public string PostalCode { get; set; }
}
