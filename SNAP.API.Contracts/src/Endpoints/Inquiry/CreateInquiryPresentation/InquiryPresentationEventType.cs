/*
 * Event kinds for an inquiry presentation, where OrderBooking is the only member.
 */
using System.Text.Json.Serialization;
using FluentValidation;
using MediatR;

namespace SNAP.API.Contracts.Endpoints.Inquiry.CreateInquiryPresentation;

public enum InquiryPresentationEventType
{
    OrderBooking,
}
