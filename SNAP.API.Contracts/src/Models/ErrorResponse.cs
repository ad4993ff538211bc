/*
 * Error payload with a status code, a default message, error lists per key and an optional trace
 * id.
 */
namespace SNAP.API.Contracts.Models;

public class ErrorResponse
{
    public int StatusCode { get; set; }

    public string Message { get; set; } = "One or more errors occured!";

    public Dictionary<string, List<string>> Errors { get; set; } = new();

    public string? TraceId { get; set; }
}
