/*
 * Lists three inquiry presentation types, implicitly valued 0 to 2 in declared order.
 */
namespace SNAP.API.Contracts.Models.Inquiry;

public enum InquiryPresentationType
{
    AtBottomOfOrderBooking,
    AfterOrderBooking,
    BusinessIntelligenceRule
}
