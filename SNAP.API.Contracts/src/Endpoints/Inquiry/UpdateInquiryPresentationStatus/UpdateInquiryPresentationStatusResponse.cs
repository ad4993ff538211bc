/*
 * The response to a status update reuses the inquiry presentation response shape unchanged.
 */
using SNAP.API.Contracts.Models.Inquiry;

namespace SNAP.API.Contracts.Endpoints.Inquiry.UpdateInquiryPresentationStatus;

public record UpdateInquiryPresentationStatusResponse : InquiryPresentationResponse;
