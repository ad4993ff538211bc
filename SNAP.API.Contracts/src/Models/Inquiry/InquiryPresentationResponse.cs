/*
 * Response shape for one inquiry presentation: its key, type and platform, its display texts with
 * separate mobile variants, and its questions.
 */
using System.Text.Json.Serialization;

namespace SNAP.API.Contracts.Models.Inquiry
{
    public record InquiryPresentationResponse
    {
        public Guid PresentationKey { get; init; }

        /// <summary>
        /// Serialized as the enum member name rather than its number, so renaming a member changes
        /// the JSON.
        /// </summary>
        [JsonConverter(typeof(JsonStringEnumConverter))]
        public InquiryPresentationType PresentationType { get; init; }

        [JsonConverter(typeof(JsonStringEnumConverter))]
        public InquiryPresentationPlatform PresentationPlatform { get; init; }

        public string InviteMessage { get; init; }

        public string OpeningParagraph { get; init; }

        public string OpeningParagraphForMobile { get; init; }

        public string SubmitButtonText { get; init; }

        public string AfterSubmitMessage { get; init; }

        public string AfterSubmitMessageForMobile { get; init; }

        /// <summary>
        /// Defaults to an empty list rather than null.
        /// </summary>
        public List<InquiryQuestionResponse> InquiryQuestions { get; init; } = [];
    }
}
