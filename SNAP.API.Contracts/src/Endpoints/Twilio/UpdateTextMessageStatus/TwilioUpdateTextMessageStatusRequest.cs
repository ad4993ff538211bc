/*
 * MediatR request with no response value, carrying a message id, status and error code as nullable
 * strings.
 */
using MediatR;

namespace SNAP.API.Contracts.Endpoints.Twilio.UpdateTextMessageStatus;

public record TwilioUpdateTextMessageStatusRequest : IRequest
{
    #region Public Properties

    public string? MessageSid { get; set; }
    public string? MessageStatus { get; set; }
    public string? ErrorCode { get; set; }

    #endregion
}
