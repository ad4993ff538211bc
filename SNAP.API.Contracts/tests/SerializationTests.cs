/*
 * Checks how contract types behave under System.Text.Json. One group covers a converter that reads
 * a JSON boolean or the same word as a string and refuses other tokens. Another covers paging over
 * a queryable source, and a third covers enums that travel by name.
 */
using System.Text.Json;
using SNAP.API.Contracts.Converter;
using SNAP.API.Contracts.Endpoints.Inquiry.CreateInquiryPresentation;
using SNAP.API.Contracts.Endpoints.Patients.UpdatePatientPreferences;
using SNAP.API.Contracts.Endpoints.Outreach.Ivr.UpdatePatient;
using SNAP.API.Contracts.Models;
using SNAP.API.Contracts.Models.Inquiry;

namespace SNAP.API.Contracts.Tests;

public class SerializationTests
{
    /// <summary>
    /// The property: target puts the converter on the generated Value property, so each boolean
    /// case goes through BooleanConverter alone.
    /// </summary>
    private record Flag([property: System.Text.Json.Serialization.JsonConverter(typeof(BooleanConverter))] bool Value);

    [Theory]
    [InlineData("true", true)]
    [InlineData("false", false)]
    [InlineData("\"true\"", true)]
    [InlineData("\"False\"", false)]
    public void Boolean_converter_reads_tokens_and_text(string json, bool expected)
    {
        // The $$ prefix makes {{json}} the interpolation hole and leaves the single braces as
        // literal JSON. For example, the input "\"False\"" gives {"Value":"False"}.
        Assert.Equal(expected, JsonSerializer.Deserialize<Flag>($$"""{"Value":{{json}}}""")!.Value);
    }

    [Theory]
    [InlineData("\"yes\"")]
    [InlineData("1")]
    [InlineData("null")]
    public void Boolean_converter_refuses_anything_else(string json)
    {
        // A word other than true or false, a number, or null each throw JsonException.
        Assert.Throws<JsonException>(() => JsonSerializer.Deserialize<Flag>($$"""{"Value":{{json}}}"""));
    }

    [Fact]
    public void Boolean_converter_reads_ivr_options_and_writes_real_booleans()
    {
        var request = JsonSerializer.Deserialize<UpdateOutreachIvrPatientRequest>("""{"Options":{"AddressChanged":"True","InsuranceChanged":false}}""")!;
        Assert.True(request.Options.AddressChanged);
        // Reading accepted the text "True", yet writing emits a JSON true rather than a string.
        Assert.Contains("\"AddressChanged\":true", JsonSerializer.Serialize(request.Options));
    }

    [Theory]
    [InlineData(1, 10, 10, false, true)]
    [InlineData(3, 10, 5, true, false)]
    [InlineData(4, 10, 0, true, false)]
    public void Paged_list_takes_one_page_and_counts_the_whole_source(int page, int size, int onPage, bool hasPrevious, bool hasNext)
    {
        var source = Enumerable.Range(1, 25).Select(i => new StateResponse { Name = $"S{i}" }).AsQueryable();
        // 25 items in pages of 10 make 3 pages: page 3 holds items 21 to 25. Page 4 lies past the
        // end, so it is empty while TotalCount and TotalPages still describe the whole source.
        var paged = PagedListResponse<StateResponse>.ToPagedList(source, page, size);

        Assert.Equal(onPage, paged.Data.Count());
        Assert.Equal((25, 3, hasPrevious, hasNext), (paged.TotalCount, paged.TotalPages, paged.HasPrevious, paged.HasNext));
        // Page p starts at item (p − 1) × size + 1, so page 3 starts at S21.
        if (onPage > 0) Assert.Equal($"S{(page - 1) * size + 1}", paged.Data.First().Name);
    }

    [Fact]
    public void Enums_marked_as_strings_serialize_by_name()
    {
        // The platform is written as its name, and reading maps the name "PublicWeb" back to its
        // enum member.
        var json = JsonSerializer.Serialize(new PatientMobileDeviceRequest { Platform = MobileDevicePlatform.iOS, Token = "t" });
        Assert.Contains("\"Platform\":\"iOS\"", json);

        var request = JsonSerializer.Deserialize<CreateInquiryPresentationRequest>("""{"PresentationPlatform":"PublicWeb","EventType":"OrderBooking"}""")!;
        Assert.Equal(InquiryPresentationPlatform.PublicWeb, request.PresentationPlatform);
    }
}
