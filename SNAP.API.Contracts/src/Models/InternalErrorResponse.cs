/*
 * Error payload for unhandled failures. It defaults to status 500 and a generic message.
 */
namespace SNAP.API.Contracts.Models;

public class InternalErrorResponse
{
    public int StatusCode { get; set; } = 500;

    public string Message { get; set; } = "Internal Server Error!";

    public string? TraceId { get; set; }
}
