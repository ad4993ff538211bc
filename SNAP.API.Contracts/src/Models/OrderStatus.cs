/*
 * Lists nine order states, which take implicit values 0 through 8 in declared order.
 */
namespace SNAP.API.Contracts.Models;

public enum OrderStatus
{
    Created,
    Voided,
    Booked,
    SentToShipper,
    Shipped,
    PickedUp,
    SentToBilling,
    Completed,
    WrittenOff
}
