/*
 * Lists three inquiry presentation states, implicitly numbered 0 to 2 in declared order.
 */
namespace SNAP.API.Contracts.Endpoints.Inquiry.UpdateInquiryPresentationStatus;

public enum InquiryPresentationStatus
{
    Invited,
    Presented,
    Submitted
}
