using MediatR;
using SNAP.API.Contracts.Models;
using System.Text.Json.Serialization;

namespace SNAP.API.Contracts.Endpoints.RapidReorder.BookRapidOrder;

/// <summary>
/// Request model for booking a Quick Reorder order.
/// </summary>
public record BookRapidOrderRequest : IRequest<BookRapidOrderResponse>
{
    /// <summary>
    /// Gets or inits the patient key extracted from kratos claims.
    /// </summary>
    [JsonIgnore]
    public Guid PatientKey { get; init; }

    /// <summary>
    /// Gets or inits the RapidReorderVisitKey if in process of RapidReorderVisit.
    /// </summary>
    public Guid? RapidReorderVisitKey { get; init; }

    /// <summary>
    ///  Gets or inits the key to the RapidOrderCache.
    /// </summary>
    public Guid RapidOrderKey { get; init; }

    /// <summary>
    /// Gets or inits the items to be booked.
    /// </summary>
    public List<BookRapidOrderRequestItem> Items { get; init; } = [];

    /// <summary>
    /// Gets or inits the shipping address for the order.
    /// </summary>
    public AddressRequest ShippingAddress { get; init; } = new();

    /// <summary>
    /// Gets or inits whether the patient confirmed their shipping address.
    /// </summary>
    public bool IsShippingAddressConfirmedByPatient { get; init; }

    /// <summary>
    /// Gets or inits the answers to product line questions.
    /// </summary>
    public List<BookRapidOrderRequestProductLineQuestionAnswer> ProductLineAnswers { get; init; } = [];

    /// <summary>
    /// Gets or inits whether the patient confirmed their primary insurance is correct.
    /// </summary>
    public bool? IsPrimaryInsuranceOnFileCorrect { get; init; }

    /// <summary>
    /// Gets or inits whether the patient requested a call regarding co-pay.
    /// </summary>
    public bool? IsCopayCallRequested { get; init; }

    /// <summary>
    /// Gets or inits whether the patient consented to text messaging.
    /// </summary>
    [Obsolete("Use PatientPhones instead. This was made obsolete with the release of the UniqueConsentPerPhone FF.")]
    public BookRapidOrderRequestTextConsent? TextConsent { get; init; }

    /// <summary>
    /// Gets or inits the patient phones and their text consent.
    /// </summary>
    public List<BookRapidOrderRequestPatientPhone>? PatientPhones { get; init; }
}

/// <summary>
/// Represents an item to be booked in the Quick Reorder request.
/// </summary>
public record BookRapidOrderRequestItem
{
    /// <summary>
    /// Gets or inits the key identifier for the item.
    /// </summary>
    public Guid ItemKey { get; init; }

    /// <summary>
    /// Gets or inits the quantity of the item.
    /// </summary>
    public int? ItemQuantity { get; init; }

    /// <summary>
    /// Gets or inits answers to non-functional HCPC reason questions.
    /// </summary>
    public List<BookRapidOrderRequestHcpcNonFunctionalReasonAnswer> HcpcNonFunctionalReasonAnswers { get; init; } = [];
}

/// <summary>
/// Represents an answer to an HCPC non functional reason question.
/// </summary>
public record BookRapidOrderRequestHcpcNonFunctionalReasonAnswer
{
    /// <summary>
    /// Gets or inits the HCPC code.
    /// </summary>
    public string HcpcCode { get; init; } = string.Empty;

    /// <summary>
    /// Gets or inits the reason answer.
    /// </summary>
    public string NonFunctionalReasonAnswer { get; init; } = string.Empty;
}

/// <summary>
/// Represents an answer to a product line questions.
/// </summary>
public record BookRapidOrderRequestProductLineQuestionAnswer
{
    /// <summary>
    /// Gets or inits the key identifier for the question.
    /// </summary>
    public Guid ProductLineQuestionKey { get; init; }

    /// <summary>
    /// Gets or inits the answer to the question.
    /// </summary>
    public string Answer { get; init; } = string.Empty;
}

/// <summary>
/// Represents the text consent information for the patient.
/// </summary>
[Obsolete("Use BookRapidOrderRequestPatientPhone instead. This was made obsolete with the release of the UniqueConsentPerPhone FF")]
public record BookRapidOrderRequestTextConsent
{
    /// <summary>
    /// Gets or inits the patients mobile phone.
    /// </summary>
    public string? MobilePhone { get; init; }

    /// <summary>
    /// Gets or inits whether the patient opted in to text messaging.
    /// </summary>
    public bool TextMessagingOptIn { get; init; }
}

/// <summary>
/// Represents patient phone information with its text consent status.
/// </summary>
public record BookRapidOrderRequestPatientPhone
{
    /// <summary>
    /// Gets or inits the unique identifier for the patient phone.
    /// </summary>
    public Guid? Key { get; init; }

    /// <summary>
    /// Gets or inits the phone number.
    /// </summary>
    public string? PhoneNumber { get; init; }

    /// <summary>
    /// Gets or inits whether the patient has text consent for this number.
    /// </summary>
    public bool HasTextConsent { get; init; }
}
