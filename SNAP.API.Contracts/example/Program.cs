/*
 * Builds a valid rapid-order booking and a faulty copy of it. It runs both through the booking
 * validator and prints each verdict with every failure's property name and message. It then
 * deserializes an IVR patient update whose option flags arrive as JSON strings and prints the
 * booleans they became.
 */
using System.Text.Json;
using FluentValidation;
using SNAP.API.Contracts.Endpoints.Outreach.Ivr.UpdatePatient;
using SNAP.API.Contracts.Endpoints.RapidReorder.BookRapidOrder;
using SNAP.API.Contracts.Models;

// Validates requests the way the back end's pipeline does before a handler runs.
var itemKey = Guid.NewGuid();
var good = new BookRapidOrderRequest
{
    RapidOrderKey = Guid.NewGuid(),
    Items = [new BookRapidOrderRequestItem { ItemKey = itemKey, ItemQuantity = 1 }],
    ShippingAddress = new AddressRequest { Street1 = "1 Main St", City = "Springfield", StateKey = Guid.NewGuid(), PostalCode = "12345" }
};
// The with copy keeps the order key but repeats the first item's key with another quantity, and it
// cuts the postal code to four digits.
var faulty = good with
{
    Items = [good.Items[0], good.Items[0] with { ItemQuantity = 2 }],
    ShippingAddress = good.ShippingAddress with { PostalCode = "1234" }
};

IValidator<BookRapidOrderRequest> validator = new SNAP.API.Contracts.Endpoints.RapidReorder.BookRapidOrder.Validator();
foreach (var (name, request) in new[] { ("good booking", good), ("faulty booking", faulty) })
{
    var result = validator.Validate(request);
    Console.WriteLine($"{name}: {(result.IsValid ? "valid" : "invalid")}");
    foreach (var failure in result.Errors)
    {
        Console.WriteLine($"  {failure.PropertyName}: {failure.ErrorMessage}");
    }
}

// The IVR sends its option flags as text; BooleanConverter reads them.
var json = """{"CallResult":"Completed","ConversationId":"c-1","Options":{"AddressChanged":"true","InsuranceChanged":"False"}}""";
var update = JsonSerializer.Deserialize<UpdateOutreachIvrPatientRequest>(json)!;
Console.WriteLine($"IVR update: AddressChanged={update.Options.AddressChanged}, InsuranceChanged={update.Options.InsuranceChanged}");
