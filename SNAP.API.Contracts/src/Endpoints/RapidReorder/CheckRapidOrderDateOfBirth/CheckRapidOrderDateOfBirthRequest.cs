/*
 * A MediatR request that checks a submitted date of birth. Only DateOfBirth binds from JSON; both
 * keys are ignored by the serializer and stay Guid.Empty unless set in code.
 */
using System.Text.Json.Serialization;

using FluentValidation;

using MediatR;

namespace SNAP.API.Contracts.Endpoints.RapidReorder.CheckRapidOrderDateOfBirth;

public record CheckRapidOrderDateOfBirthRequest : IRequest<CheckRapidOrderDateOfBirthResponse>
{
    [JsonIgnore]
    public Guid PatientKey { get; init; }

    [JsonIgnore]
    public Guid RapidReorderVisitKey { get; init; }

    public DateTime DateOfBirth { get; init; }
}

public class Validator : AbstractValidator<CheckRapidOrderDateOfBirthRequest>
{
    public Validator()
    {
        // An omitted date arrives as DateTime.MinValue, which NotEmpty rejects.
        RuleFor(x => x.DateOfBirth).NotEmpty();
    }
}
