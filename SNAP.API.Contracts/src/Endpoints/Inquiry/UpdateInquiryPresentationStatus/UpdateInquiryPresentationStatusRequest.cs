/*
 * Defines the MediatR request that changes an inquiry presentation's status, together with
 * FluentValidation rules that demand an order key only when the new status is Submitted.
 */
using System.Text.Json.Serialization;
using FluentValidation;
using MediatR;
using SNAP.API.Contracts.Models;
using SNAP.API.Contracts.Models.Inquiry;

namespace SNAP.API.Contracts.Endpoints.Inquiry.UpdateInquiryPresentationStatus;

public record UpdateInquiryPresentationStatusRequest : IRequest<UpdateInquiryPresentationStatusResponse>
{
    /// <summary>
    /// JsonIgnore keeps this key out of the request body, so it stays Guid.Empty unless calling
    /// code assigns it after deserialization.
    /// </summary>
    [JsonIgnore]
    public Guid PresentationKey { get; init; }
    public Guid? OrderKey { get; init; }
    /// <summary>
    /// Status is read and written as the enum member name, for example "Submitted", rather than its
    /// number.
    /// </summary>
    [JsonConverter(typeof(JsonStringEnumConverter))]
    public InquiryPresentationStatus Status { get; init; }
}

public class Validator : AbstractValidator<UpdateInquiryPresentationStatusRequest>
{
    public Validator()
    {
        // IsInEnum rejects a value that matches no defined InquiryPresentationStatus member.
        RuleFor(r => r.Status).NotNull().IsInEnum();
        // When the status is Submitted, the order key must be sent.
        When(r => r.Status == InquiryPresentationStatus.Submitted, () =>
        {
            RuleFor(r => r.OrderKey).NotNull();
        });
    }
}
