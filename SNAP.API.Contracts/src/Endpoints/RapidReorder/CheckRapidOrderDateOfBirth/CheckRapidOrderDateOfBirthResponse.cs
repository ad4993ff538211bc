/*
 * The answer to the date-of-birth check, carrying a single IsValid flag.
 */
namespace SNAP.API.Contracts.Endpoints.RapidReorder.CheckRapidOrderDateOfBirth;

public record CheckRapidOrderDateOfBirthResponse
{
    public bool IsValid { get; init; }
}
