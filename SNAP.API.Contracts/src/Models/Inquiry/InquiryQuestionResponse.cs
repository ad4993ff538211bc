/*
 * Response shape for one inquiry question with its choices, data type, order position and any
 * answer.
 */
using System.Text.Json.Serialization;

namespace SNAP.API.Contracts.Models.Inquiry
{
    public record InquiryQuestionResponse
    {
        public Guid QuestionKey { get; init; }

        public string Question { get; init; }

        public List<string> QuestionChoices { get; init; } = [];

        /// <summary>
        /// Written as the member name, not a number.
        /// </summary>
        [JsonConverter(typeof(JsonStringEnumConverter))]
        public InquiryQuestionDataType QuestionDataType { get; init; }

        public int QuestionOrder { get; init; }

        public InquiryQuestionAnswerResponse Answer { get; init; }
    }
}
