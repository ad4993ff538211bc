/*
 * Holds an uploaded file's name, content type and raw bytes.
 */
namespace SNAP.API.Contracts.Models;

public record FormFileRequest
{
    public string Name { get; init; }

    public string ContentType { get; init; }

    public byte[] Data { get; init; }
}
