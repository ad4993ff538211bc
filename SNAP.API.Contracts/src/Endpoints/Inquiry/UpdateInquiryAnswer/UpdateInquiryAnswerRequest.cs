/*
 * Defines a MediatR request with no result that updates one answer in a presentation. The
 * presentation key comes from outside the JSON body, and the answer values start as an empty list.
 */
namespace SNAP.API.Contracts.Endpoints.Inquiry.UpdateInquiryAnswer;

using MediatR;
using System.Text.Json.Serialization;

public record UpdateInquiryAnswerRequest : IRequest
{
    [JsonIgnore]
    public Guid PresentationKey { get; init; }
    public Guid AnswerKey { get; init; }
    public IList<string> AnswerValues { get; init; } = new List<string>();
};
