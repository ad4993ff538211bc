/*
 * Answer to an inquiry question: raw values plus one display string.
 */
namespace SNAP.API.Contracts.Models.Inquiry
{
    public record InquiryQuestionAnswerResponse
    {
        public Guid AnswerKey { get; init; }

        public List<string> AnswerValues { get; init; } = [];

        public string DisplayAnswer { get; init; }
    }
}
