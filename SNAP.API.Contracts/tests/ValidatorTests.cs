/*
 * Runs the request validators against hand-built requests and checks either the error count or the
 * exact messages. Most tests start from a valid request and derive failing variants with with, so
 * each assertion isolates the rule it names. The Errors helper reduces a result to its messages in
 * reported order, which is what the exact-list assertions compare. Several cases show that one
 * request can yield the same message more than once, or that a repeated value is reported once per
 * collection it appears in.
 */
using FluentValidation;
using SNAP.API.Contracts.Endpoints.Brightree.Events.Patients.DocumentAdded;
using SNAP.API.Contracts.Endpoints.Insurances.UploadInsurances;
using SNAP.API.Contracts.Endpoints.Inquiry.CreateInquiryPresentation;
using SNAP.API.Contracts.Endpoints.Inquiry.UpdateInquiryPresentationStatus;
using SNAP.API.Contracts.Endpoints.Logging.LogActivity;
using SNAP.API.Contracts.Endpoints.Logging.LogError;
using SNAP.API.Contracts.Endpoints.Mobile.AddMobileDevice;
using SNAP.API.Contracts.Endpoints.Outreach.Ivr.GetInboundCallDetails;
using SNAP.API.Contracts.Endpoints.Outreach.Ivr.UpdatePatient;
using SNAP.API.Contracts.Endpoints.External.PredictiveDialer.UpdateDisposition;
using SNAP.API.Contracts.Endpoints.Patients.UpdatePatientEmailUnsubscribe;
using SNAP.API.Contracts.Endpoints.Patients.UpdatePatientPreferences;
using SNAP.API.Contracts.Endpoints.Patients.UpdatePatientTextConsent;
using SNAP.API.Contracts.Endpoints.RapidReorder.BookRapidOrder;
using SNAP.API.Contracts.Endpoints.RapidReorder.CheckRapidOrderAvailability;
using SNAP.API.Contracts.Endpoints.Sites.GetPatientSite;
using SNAP.API.Contracts.Endpoints.Sites.GetPatientValid;
using SNAP.API.Contracts.Endpoints.Users.Create;
using SNAP.API.Contracts.Endpoints.Users.Delete;
using SNAP.API.Contracts.Endpoints.Users.Update;
using SNAP.API.Contracts.Models;
using SNAP.API.Contracts.Models.Inquiry;
using BookRapidOrderValidator = SNAP.API.Contracts.Endpoints.RapidReorder.BookRapidOrder.Validator;
using External = SNAP.API.Contracts.Endpoints.External.RapidReorder.BookRapidOrder;
using AiAgent = SNAP.API.Contracts.Endpoints.AiAgent.RapidReorder.BookRapidOrder;
using PatientV1 = SNAP.API.Contracts.Endpoints.Patients.UpdatePatient;
using PatientV2 = SNAP.API.Contracts.Endpoints.Patients.UpdatePatientV2;

namespace SNAP.API.Contracts.Tests;

public class ValidatorTests
{
    /// <summary>
    /// Shared valid address. Tests derive faulty variants with with, which builds a new record, so
    /// this instance stays valid for every test.
    /// </summary>
    private static readonly AddressRequest Address = new() { Street1 = "1 Main St", City = "Springfield", StateKey = Guid.NewGuid(), PostalCode = "12345" };

    /// <summary>
    /// Keeps only the messages, in the order the validator reports them, so tests can compare exact
    /// lists or count them.
    /// </summary>
    private static List<string> Errors<T>(IValidator<T> validator, T request) =>
        validator.Validate(request).Errors.Select(e => e.ErrorMessage).ToList();

    [Theory]
    [InlineData("12345", true)]
    [InlineData(" 12345-6789 ", true)]
    [InlineData("1234", false)]
    [InlineData("12345-67", false)]
    public void Address_postal_code_takes_five_digits_or_zip_plus_four(string postalCode, bool valid)
    {
        // The value with spaces around a ZIP+4 code is expected to pass. Four digits, or a
        // four-digit extension cut to two, fail.
        var errors = Errors(new AddressRequestValidator(), Address with { PostalCode = postalCode });
        Assert.Equal(valid, errors.Count == 0);
        // A bad code gives exactly this one message and nothing else.
        if (!valid) Assert.Equal(["Invalid Postal Code"], errors);
    }

    [Fact]
    public void Address_requires_street_city_and_state()
    {
        // A blank street, a blank city and an empty state key give three errors.
        Assert.Equal(3, Errors(new AddressRequestValidator(), Address with { Street1 = "", City = "", StateKey = Guid.Empty }).Count);
    }

    [Fact]
    public void Rapid_order_booking_reports_each_duplicate_once()
    {
        var key = Guid.NewGuid();
        var question = Guid.NewGuid();
        // One item whose two non-functional answers share HCPC code A1. It is then listed three
        // times.
        var item = new BookRapidOrderRequestItem
        {
            ItemKey = key,
            HcpcNonFunctionalReasonAnswers = [new() { HcpcCode = "A1" }, new() { HcpcCode = "A1" }]
        };
        var request = new BookRapidOrderRequest
        {
            RapidOrderKey = Guid.NewGuid(),
            ShippingAddress = Address,
            Items = [item, item, item],
            ProductLineAnswers = [new() { ProductLineQuestionKey = question, Answer = "y" }, new() { ProductLineQuestionKey = question, Answer = "n" }]
        };
        var errors = Errors(new BookRapidOrderValidator(), request);

        // The item key appears three times yet is reported once.
        Assert.Single(errors, e => e == $"Items must be unique. Item key '{key}' is duplicated.");
        // The A1 duplicate is reported once per copy of the item, three in all, since each copy
        // carries both A1 answers.
        Assert.Equal(3, errors.Count(e => e == "Hcpc non-functional reason answers must be unique. Hcpc code 'A1' is duplicated."));
        // Two answers to the same product-line question clash even though their texts differ.
        Assert.Single(errors, e => e == $"Product Line Question answers must be unique. Product Line Question key '{question}' is duplicated.");
        // With a single item, no HCPC answers and no product-line answers, nothing is left to
        // fail.
        Assert.Empty(Errors(new BookRapidOrderValidator(), request with { Items = [item with { HcpcNonFunctionalReasonAnswers = [] }], ProductLineAnswers = [] }));
    }

    [Theory]
    [InlineData(null, true)]
    [InlineData(2, true)]
    [InlineData(0, false)]
    public void Rapid_order_quantity_is_checked_only_when_given(int? quantity, bool valid)
    {
        var request = new BookRapidOrderRequest
        {
            RapidOrderKey = Guid.NewGuid(),
            ShippingAddress = Address,
            Items = [new() { ItemKey = Guid.NewGuid(), ItemQuantity = quantity }]
        };
        // A null quantity passes and so does 2, while 0 fails.
        Assert.Equal(valid, Errors(new BookRapidOrderValidator(), request).Count == 0);
    }

    [Fact]
    public void Rapid_order_phones_need_a_key_or_a_long_format_number_and_at_most_five()
    {
        var request = new BookRapidOrderRequest { RapidOrderKey = Guid.NewGuid(), ShippingAddress = Address, Items = [new() { ItemKey = Guid.NewGuid() }] };
        var six = Enumerable.Range(0, 6).Select(_ => new BookRapidOrderRequestPatientPhone { Key = Guid.NewGuid() }).ToList();

        // Six phones that each carry a key produce only the count message.
        Assert.Equal(["A patient can have maximum 5 phone numbers."], Errors(new BookRapidOrderValidator(), request with { PatientPhones = six }));
        // A keyed phone passes even with the number "12".
        Assert.Empty(Errors(new BookRapidOrderValidator(), request with { PatientPhones = [new() { Key = Guid.NewGuid(), PhoneNumber = "12" }] }));
        // Without a key, the same number fails the 10-to-15-digit rule.
        Assert.Contains("Phone Number must be between 10 and 15 digits.", Errors(new BookRapidOrderValidator(), request with { PatientPhones = [new() { PhoneNumber = "12" }] }));
        // A phone with neither key nor number gives three errors.
        Assert.Equal(3, Errors(new BookRapidOrderValidator(), request with { PatientPhones = [new()] }).Count);
        // Opting in to text messages with no phones given yields one error.
        Assert.Single(Errors(new BookRapidOrderValidator(), request with { TextConsent = new() { TextMessagingOptIn = true } }));
    }

    [Fact]
    public void External_and_ai_agent_bookings_report_duplicates_and_missing_parts()
    {
        var key = Guid.NewGuid();
        var external = new External.BookPatientRapidOrderRequest { RapidOrderKey = Guid.NewGuid(), ShippingAddress = Address, Items = [new() { ItemKey = key }, new() { ItemKey = key }] };
        var aiAgent = new AiAgent.AiAgentBookRapidOrderRequest { RapidOrderKey = Guid.NewGuid(), ShippingAddress = Address, Items = [new() { ItemKey = key }, new() { ItemKey = key }] };
        var duplicate = $"Items must be unique. Item key '{key}' is duplicated.";

        // Both validators report only the duplicate message for otherwise valid requests.
        Assert.Equal([duplicate], Errors(new External.Validator(), external));
        Assert.Equal([duplicate], Errors(new AiAgent.Validator(), aiAgent));
        // A default external request with a non-numeric postal code gives three errors in all.
        Assert.Equal(3, Errors(new External.Validator(), new External.BookPatientRapidOrderRequest { ShippingAddress = Address with { PostalCode = "x" } }).Count);
        // An empty item list plus one blank product-line answer also gives three errors.
        Assert.Equal(3, Errors(new AiAgent.Validator(), aiAgent with { Items = [], ProductLineAnswers = [new()] }).Count);
    }

    [Fact]
    public void Patient_updates_check_phone_and_email_formats()
    {
        var v1 = new PatientV1.UpdatePatientRequest { BillingAddress = Address, EmailAddress = "a@b.com", Phone = "5551234567" };
        var v2 = new PatientV2.UpdatePatientRequest { BillingAddress = Address, EmailAddress = "a@b.com" };

        Assert.Empty(Errors(new PatientV1.Validator(), v1));
        // A dashed phone, the email "nope" and caregiver phone "123" give three errors.
        Assert.Equal(3, Errors(new PatientV1.Validator(), v1 with { Phone = "555-123-4567", CaregiverEmail = "nope", CaregiverPhone = "123" }).Count);
        Assert.Empty(Errors(new PatientV2.Validator(), v2));
        // Blanking the email and setting an 18-digit caregiver phone gives two errors.
        Assert.Equal(2, Errors(new PatientV2.Validator(), v2 with { EmailAddress = "", CaregiverPhone = "123456789012345678" }).Count);
    }

    [Fact]
    public void Preferences_check_phones_consent_and_mobile_device()
    {
        // Builds a phone with a fresh type key. Sort order defaults to 1.
        PatientPhoneRequest Phone(string number, bool consent, int order = 1) => new() { PhoneNumber = number, HasTextConsent = consent, SortOrder = order, PhoneTypeKey = Guid.NewGuid() };

        // The same number may appear twice when both entries agree on text consent.
        Assert.Empty(Errors(new Endpoints.Patients.UpdatePatientPreferences.Validator(), new UpdatePatientPreferencesRequest { PatientPhones = [Phone("5551234567", true), Phone("5551234567", true, 2)] }));
        // Disagreeing consent fails with one message that lists the number.
        Assert.Equal(["Matching phone numbers must have matching consent. The Text Messaging Consent does not match on the following phone numbers: 5551234567"],
            Errors(new Endpoints.Patients.UpdatePatientPreferences.Validator(), new UpdatePatientPreferencesRequest { PatientPhones = [Phone("5551234567", true), Phone("5551234567", false)] }));
        // Six phones, 5551234561 to 5551234566, trip the count limit.
        Assert.Contains("A patient can have maximum 5 phone numbers.",
            Errors(new Endpoints.Patients.UpdatePatientPreferences.Validator(), new UpdatePatientPreferencesRequest { PatientPhones = Enumerable.Range(1, 6).Select(i => Phone($"555123456{i}", false, i)).ToList() }));
        // A two-digit number with sort order 0 gives two errors.
        Assert.Equal(2, Errors(new Endpoints.Patients.UpdatePatientPreferences.Validator(), new UpdatePatientPreferencesRequest { PatientPhones = [Phone("12", false, 0)] }).Count);
        // An empty token and the undefined platform value 7 give two errors.
        Assert.Equal(2, Errors(new Endpoints.Patients.UpdatePatientPreferences.Validator(), new UpdatePatientPreferencesRequest { MobileDevice = new() { Token = "", Platform = (MobileDevicePlatform)7 } }).Count);
    }

    [Theory]
    [InlineData(9, 17, true)]
    [InlineData(17, 9, false)]
    [InlineData(9, 9, false)]
    [InlineData(null, 9, true)]
    public void Preferences_dialer_window_must_open_before_it_closes(int? after, int? before, bool valid)
    {
        var request = new UpdatePatientPreferencesRequest
        {
            PatientDialerTimePreference = new() { DialerOnlyAfterTime = after.HasValue ? TimeSpan.FromHours(after.Value) : null, DialerOnlyBeforeTime = before.HasValue ? TimeSpan.FromHours(before.Value) : null }
        };
        // Nine to five passes, while a reversed or zero-length window fails. With no opening time,
        // a closing time of 9 passes.
        Assert.Equal(valid, Errors(new Endpoints.Patients.UpdatePatientPreferences.Validator(), request).Count == 0);
    }

    [Fact]
    public void Text_consent_uses_the_mobile_phone_only_without_a_phone_list()
    {
        var validator = new Endpoints.Patients.UpdatePatientTextConsent.Validator();

        // Opting in with neither a mobile phone nor a phone list gives one error.
        Assert.Single(Errors(validator, new UpdatePatientTextConsentRequest { TextMessagingOptIn = true }));
        // A three-digit mobile phone alone gives one error.
        Assert.Single(Errors(validator, new UpdatePatientTextConsentRequest { MobilePhone = "555" }));
        // A phone-list entry removes the need for the mobile phone.
        Assert.Empty(Errors(validator, new UpdatePatientTextConsentRequest { TextMessagingOptIn = true, PatientPhones = [new() { PhoneNumber = "5551234567" }] }));
        // Six keyed phones give only the count message.
        Assert.Equal(["A patient can have maximum 5 phone numbers."], Errors(validator, new UpdatePatientTextConsentRequest { PatientPhones = Enumerable.Range(0, 6).Select(_ => new UpdatePatientTextConsentRequestPhone { Key = Guid.NewGuid() }).ToList() }));
        // An empty phone entry gives three errors.
        Assert.Equal(3, Errors(validator, new UpdatePatientTextConsentRequest { PatientPhones = [new()] }).Count);
    }

    [Theory]
    [InlineData(null, false, true, false)]
    [InlineData(null, true, true, true)]
    [InlineData("", true, false, true)]
    [InlineData("a@b.com", false, false, true)]
    [InlineData("not-an-email", true, true, false)]
    public void Email_unsubscribe_needs_an_address_unless_opting_out_of_all(string? email, bool allOptOut, bool promotionalOptOut, bool valid)
    {
        // The null-forgiving operator lets the null rows reach a non-nullable property. No address
        // with only the promotional opt-out fails, and opting out of all passes with a null or
        // empty address. A valid address passes with no flags, while a malformed one fails even
        // when opting out of all.
        var request = new UpdatePatientEmailUnsubscribeRequest { EmailAddress = email!, EmailAllOptOut = allOptOut, EmailPromotionalOptOut = promotionalOptOut };
        Assert.Equal(valid, Errors(new Endpoints.Patients.UpdatePatientEmailUnsubscribe.Validator(), request).Count == 0);
    }

    [Theory]
    [InlineData("Secret123", false, new string[0])]
    [InlineData(null, true, new string[0])]
    [InlineData("short", false, new[] { "Passwords must be at least 8 characters." })]
    [InlineData(null, false, new[] { "Password and AzureAdObjectId cannot be empty, you must provide one or the other", "Password and AzureAdObjectId cannot be empty, you must provide one or the other" })]
    [InlineData("Secret123", true, new[] { "Password cannot be provided when AzureAdObjectId has a value", "AzureAdObjectId cannot be provided when Password has a value" })]
    public void Create_user_takes_a_password_or_an_azure_ad_id(string? password, bool azure, string[] expected)
    {
        // Missing both the password and the Azure AD id gives the same message twice. Giving both
        // gives two different messages, and a password under 8 characters gives its own. The
        // expected order matters because the helper keeps reported order.
        var request = new CreateUserRequest
        {
            FirstName = "Ann", LastName = "Lee", LoginEmail = "ann@example.com", RoleKey = Guid.NewGuid(),
            DisplayTimeZone = "UTC", Password = password!, AzureAdObjectId = azure ? Guid.NewGuid() : null
        };
        Assert.Equal(expected, Errors(new Endpoints.Users.Create.Validator(), request));
    }

    [Fact]
    public void Create_user_rejects_an_unknown_time_zone_and_a_bad_copy_from_user()
    {
        var request = new CreateUserRequest { FirstName = "Ann", LastName = "Lee", LoginEmail = "ann@example.com", RoleKey = Guid.NewGuid(), Password = "Secret123", DisplayTimeZone = "Mars/Olympus", CopyFromUser = "nobody" };
        // With the rest valid, time zone id "Mars/Olympus" and CopyFromUser "nobody" together give
        // two errors.
        Assert.Equal(2, Errors(new Endpoints.Users.Create.Validator(), request).Count);
    }

    [Fact]
    public void Update_and_delete_user_need_an_email_or_an_azure_ad_id()
    {
        // Update and delete share this message, which an empty request produces twice.
        const string message = "LoginEmail and AzureAdObjectId cannot be empty, you must provide one or the other";

        Assert.Empty(Errors(new Endpoints.Users.Update.Validator(), new UpdateUserApiRequest { LoginEmail = "a@b.com", Sites = ["S1"] }));
        // An empty update first reports empty Sites, then the shared message twice.
        Assert.Equal(["'Sites' must not be empty.", message, message], Errors(new Endpoints.Users.Update.Validator(), new UpdateUserApiRequest()));
        // Delete accepts an Azure AD id without an email.
        Assert.Empty(Errors(new Endpoints.Users.Delete.Validator(), new DeleteUserApiRequest { AzureAdObjectId = Guid.NewGuid() }));
        Assert.Equal([message, message], Errors(new Endpoints.Users.Delete.Validator(), new DeleteUserApiRequest()));
    }

    [Theory]
    [InlineData(2, 100, "image/png", null)]
    [InlineData(2, 100, "application/pdf", null)]
    [InlineData(1, 100, "image/png", "Two files are required.")]
    [InlineData(3, 100, "image/tiff", "Two files are required.")]
    [InlineData(2, 10485761, "image/png", "File size is too large to upload. The maximum file size is 10 MB.")]
    [InlineData(2, 100, "text/plain", "This file type is not supported.  Please upload an image, pdf, or tiff file.")]
    [InlineData(2, 0, "image/png", "File is required.")]
    public void Insurance_upload_takes_two_small_image_or_pdf_files(int count, int size, string contentType, string? message)
    {
        var files = Enumerable.Range(0, count).Select(_ => new FormFileRequest { Name = "card", ContentType = contentType, Data = new byte[size] }).ToList();
        var errors = Errors(new UploadInsuranceRequestValidator(), new UploadInsuranceRequest { PatientKey = Guid.NewGuid(), Files = files });
        // Distinct merges identical messages from the two files. Two 10485761-byte files, one byte
        // over 10 × 1024 × 1024, show the size message once. Three tiff files show only the count
        // message, so tiff passes.
        Assert.Equal(message is null ? [] : new[] { message }, errors.Distinct());
    }

    [Fact]
    public void Inquiry_presentation_event_and_status_must_be_defined()
    {
        Assert.Empty(Errors(new Endpoints.Inquiry.CreateInquiryPresentation.Validator(), new CreateInquiryPresentationRequest { EventType = InquiryPresentationEventType.OrderBooking }));
        // An event type outside the enum's defined values, here 42, fails once.
        Assert.Single(Errors(new Endpoints.Inquiry.CreateInquiryPresentation.Validator(), new CreateInquiryPresentationRequest { EventType = (InquiryPresentationEventType)42 }));
        Assert.Single(Errors(new Endpoints.Inquiry.UpdateInquiryPresentationStatus.Validator(), new UpdateInquiryPresentationStatusRequest { Status = (InquiryPresentationStatus)9 }));
        Assert.Empty(Errors(new Endpoints.Inquiry.UpdateInquiryPresentationStatus.Validator(), new UpdateInquiryPresentationStatusRequest { Status = InquiryPresentationStatus.Submitted, OrderKey = Guid.NewGuid() }));
        // Submitted without an order key gives one error.
        Assert.Single(Errors(new Endpoints.Inquiry.UpdateInquiryPresentationStatus.Validator(), new UpdateInquiryPresentationStatusRequest { Status = InquiryPresentationStatus.Submitted }));
        Assert.Empty(Errors(new Endpoints.Inquiry.UpdateInquiryPresentationStatus.Validator(), new UpdateInquiryPresentationStatusRequest { Status = InquiryPresentationStatus.Presented, OrderKey = Guid.NewGuid() }));
    }

    [Fact]
    public void Mobile_device_and_logging_requests_need_their_fields()
    {
        Assert.Empty(Errors(new Endpoints.Mobile.AddMobileDevice.Validator(), new AddMobileDeviceRequest { PatientKey = Guid.NewGuid(), Platform = MobileDevicePlatform.iOS, Token = "t" }));
        // Undefined platform 5 and a whitespace-only token give two errors.
        Assert.Equal(2, Errors(new Endpoints.Mobile.AddMobileDevice.Validator(), new AddMobileDeviceRequest { PatientKey = Guid.NewGuid(), Platform = (MobileDevicePlatform)5, Token = " " }).Count);
        // An empty activity type key gives one error.
        Assert.Single(Errors(new Endpoints.Logging.LogActivity.Validator(), new LogActivityRequest { PatientKey = Guid.NewGuid(), ActivityTypeKey = Guid.Empty }));
        // A log error without a message fails once, while any text such as "boom" passes.
        Assert.Single(Errors(new Endpoints.Logging.LogError.Validator(), new LogErrorRequest()));
        Assert.Empty(Errors(new Endpoints.Logging.LogError.Validator(), new LogErrorRequest { ErrorMessage = "boom" }));
    }

    [Fact]
    public void Outreach_ivr_requests_check_keys_and_phone_numbers()
    {
        var call = new GetInboundCallDetailsRequest { PatientKey = Guid.NewGuid(), PatientPhoneNumber = "5551234567", DialedInPhoneNumber = "5551234568", CompanyPhoneNumber = "5551234569" };
        Assert.Empty(Errors(new Endpoints.Outreach.Ivr.GetInboundCallDetails.Validator(), call));
        // An empty patient key and the seven-digit "555-1234" give two errors.
        Assert.Equal(2, Errors(new Endpoints.Outreach.Ivr.GetInboundCallDetails.Validator(), call with { PatientKey = Guid.Empty, CompanyPhoneNumber = "555-1234" }).Count);

        var update = new UpdateOutreachIvrPatientRequest { CallResult = "Done", ConversationId = "c", SelectedItems = [new() { ItemKey = Guid.NewGuid(), HcpcCode = "A1" }] };
        Assert.Empty(Errors(new Endpoints.Outreach.Ivr.UpdatePatient.Validator(), update));
        // A default update with one blank selected item gives four errors.
        Assert.Equal(4, Errors(new Endpoints.Outreach.Ivr.UpdatePatient.Validator(), new UpdateOutreachIvrPatientRequest { SelectedItems = [new()] }).Count);

        // Each default or blank lookup below gives exactly one error.
        Assert.Single(Errors(new Endpoints.Outreach.Ivr.GetPatient.Validator(), new Endpoints.Outreach.Ivr.GetPatient.GetOutreachIvrPatientRequest()));
        Assert.Single(Errors(new Endpoints.Outreach.Ivr.GetPatientSite.Validator(), new Endpoints.Outreach.Ivr.GetPatientSite.GetOutreachIvrSiteRequest { SitePhoneNumber = " " }));
        Assert.Single(Errors(new Endpoints.Outreach.Ivr.GetPatientsByPhoneNumber.Validator(), new Endpoints.Outreach.Ivr.GetPatientsByPhoneNumber.GetOutreachIvrPatientsByPhoneNumberRequest()));
    }

    [Theory]
    [InlineData(DateTimeKind.Utc, true)]
    [InlineData(DateTimeKind.Local, false)]
    [InlineData(DateTimeKind.Unspecified, false)]
    public void Brightree_document_event_needs_a_utc_time(DateTimeKind kind, bool valid)
    {
        var request = new BrightreePatientDocumentAddedRequest
        {
            EventActivityId = "1", EventType = "DocumentAdded", EventDateTimeUtc = new DateTime(2026, 1, 2, 3, 4, 5, kind),
            Customer = new() { SiteNickName = "site" }, Patient = new() { BrightreeId = 7 }, EventData = new() { DocumentKey = 9, DocumentType = "pdf" }
        };
        var errors = Errors(new Endpoints.Brightree.Events.Patients.DocumentAdded.Validator(), request);
        // Only DateTimeKind.Utc passes. Local and Unspecified give this one message whatever the
        // clock value.
        Assert.Equal(valid ? [] : new[] { "UTC date expected." }, errors);
    }

    [Fact]
    public void Predictive_dialer_disposition_needs_every_field()
    {
        var request = new UpdatePredictiveDialerDispositionRequest { PatientId = 1, DateOfActivity = DateTime.UtcNow, SystemClassification = "Sale", DialerSystemName = "D" };
        Assert.Empty(Errors(new Endpoints.External.PredictiveDialer.UpdateDisposition.Validator(), request));
        // An empty request gives four errors.
        Assert.Equal(4, Errors(new Endpoints.External.PredictiveDialer.UpdateDisposition.Validator(), new UpdatePredictiveDialerDispositionRequest()).Count);
    }

    [Theory]
    [InlineData(true, false, true)]
    [InlineData(false, true, true)]
    [InlineData(false, false, false)]
    public void Rapid_order_availability_needs_a_text_or_email_queue_key(bool text, bool email, bool valid)
    {
        var request = new CheckRapidOrderAvailabilityRequest { SalesDialerKey = Guid.NewGuid(), TextMessageQueueKey = text ? Guid.NewGuid() : null, EmailQueueKey = email ? Guid.NewGuid() : null };
        // Either queue key suffices, and with neither the request fails.
        Assert.Equal(valid, Errors(new Endpoints.RapidReorder.CheckRapidOrderAvailability.Validator(), request).Count == 0);
    }

    [Fact]
    public void Site_lookups_need_a_valid_email()
    {
        Assert.Empty(Errors(new Endpoints.Sites.GetPatientSite.Validator(), new GetPatientSiteRequest { EmailAddress = "a@b.com" }));
        Assert.Single(Errors(new Endpoints.Sites.GetPatientSite.Validator(), new GetPatientSiteRequest { EmailAddress = "ab.com" }));
        // The same bad email gives one error for the site lookup but two for the patient-valid
        // lookup.
        Assert.Equal(2, Errors(new Endpoints.Sites.GetPatientValid.Validator(), new GetPatientValidRequest { EmailAddress = "ab.com" }).Count);
    }
}
