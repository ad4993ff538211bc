/*
 * Defines a MediatR request that records an inquiry presentation event for a patient, with
 * FluentValidation rules and an inquiry presentation response. PatientKey is ignored by JSON, so
 * it must be supplied outside the body, and both enums are read and written as names.
 */
namespace SNAP.API.Contracts.Endpoints.Inquiry.CreateInquiryPresentation;

using FluentValidation;
using MediatR;
using System.Text.Json.Serialization;
using SNAP.API.Contracts.Models.Inquiry;

public record CreateInquiryPresentationRequest : IRequest<CreateInquiryPresentationResponse>
{
    [JsonIgnore]
    public Guid PatientKey { get; init; }
    [JsonConverter(typeof(JsonStringEnumConverter))]
    public InquiryPresentationPlatform PresentationPlatform { get; init; } = default!;
    [JsonConverter(typeof(JsonStringEnumConverter))]
    public InquiryPresentationEventType EventType { get; init; } = default!;
};

public class Validator : AbstractValidator<CreateInquiryPresentationRequest>
{
    public Validator()
    {
        // IsInEnum rejects numbers with no defined member, which JsonStringEnumConverter accepts
        // as integers by default.
        RuleFor(r => r.PresentationPlatform)
            .NotNull()
            .IsInEnum();

        RuleFor(r => r.EventType)
            .NotNull()
            .IsInEnum();
    }
}

public record CreateInquiryPresentationResponse : InquiryPresentationResponse
{
}
