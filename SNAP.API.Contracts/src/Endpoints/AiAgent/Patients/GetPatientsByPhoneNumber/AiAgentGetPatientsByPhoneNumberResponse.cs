/*
 * Patients matched by one phone number, each with a patient key and an optional birth date,
 * language and transfer phone number.
 */
using SNAP.API.Contracts.Models;

namespace SNAP.API.Contracts.Endpoints.AiAgent.Patients.GetPatientsByPhoneNumber;

public record AiAgentGetPatientsByPhoneNumberResponse : ListResponse<AiAgentGetPatientsByPhoneNumberResponse.PatientByPhoneDetails>
{
    public record PatientByPhoneDetails
    {
        public Guid PatientKey { get; init; } = default!;
        public DateTime? DateOfBirth { get; init; } = default!;
        public string? PatientLanguage { get; init; } = default!;
        public string? TransferPhoneNumber { get; init; } = default!;
    }
}
