/*
 * Defines a MediatR request that fetches one inquiry presentation by its key and answers with the
 * shared presentation response.
 */
namespace SNAP.API.Contracts.Endpoints.Inquiry.GetInquiryPresentation;

using MediatR;
using SNAP.API.Contracts.Models.Inquiry;

public record GetInquiryPresentationRequest : IRequest<GetInquiryPresentationResponse>
{
    public Guid PresentationKey { get; init; }
};

public record GetInquiryPresentationResponse : InquiryPresentationResponse
{
}
