/*
 * Defines a MediatR request returning bool that carries a call result, selected items, two change
 * flags and conversation details for a campaign patient. Validation requires a call result and
 * conversation id, and each selected item needs a non-empty key and HCPC code.
 */
using FluentValidation;

using MediatR;

using SNAP.API.Contracts.Converter;

using System.Text.Json;
using System.Text.Json.Serialization;

namespace SNAP.API.Contracts.Endpoints.Outreach.Ivr.UpdatePatient;
public record UpdateOutreachIvrPatientRequest : IRequest<bool>
{
    /// <summary>
    /// JSON serialization skips this property, so the key is never read from the body and must be
    /// set on the request some other way.
    /// </summary>
    [JsonIgnore]
    public Guid CampaignPatientKey { get; init; }
    public string? CallResult { get; init; }
    public List<UpdateOutreachIvrOrderSelectedItem> SelectedItems { get; init; } = [];
    public UpdateOutreachIvrOptions Options { get; init; } = new();
    public string? ConversationId { get; init; }
    public string? ConversationLog { get; init; }

}
public record UpdateOutreachIvrOrderSelectedItem
{
    public Guid ItemKey { get; init; }
    public string? HcpcCode { get; init; }
    public string? ReplacementReason { get; init; }
}
public record UpdateOutreachIvrOptions
{
    [JsonConverter(typeof(BooleanConverter))]
    public bool AddressChanged { get; init; }
    [JsonConverter(typeof(BooleanConverter))]
    public bool InsuranceChanged { get; init; }
}

public class Validator : AbstractValidator<UpdateOutreachIvrPatientRequest>
{
    public Validator()
    {
        RuleFor(m => m.CallResult).NotEmpty();
        RuleForEach(m => m.SelectedItems).ChildRules(sli =>
        {
            // NotEmpty rejects Guid.Empty, which is what an item gets when its key is missing from
            // the JSON.
            sli.RuleFor(m => m.ItemKey).NotNull().NotEmpty();
            sli.RuleFor(m => m.HcpcCode).NotEmpty();
        });
        RuleFor(m => m.ConversationId).NotEmpty();
    }
}
