/*
 * Request with no response value that carries a patient key and the files to upload for that
 * patient.
 */
using MediatR;

using SNAP.API.Contracts.Models;

namespace SNAP.API.Contracts.Endpoints.Insurances.UploadInsurances;

public record UploadInsuranceRequest : IRequest
{
    public required Guid PatientKey { get; init; }

    /// <summary>
    /// Defaults to an empty list when the client sends no files.
    /// </summary>
    public IReadOnlyList<FormFileRequest> Files { get; init; } = new List<FormFileRequest>();
}
