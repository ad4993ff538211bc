/*
 * Wraps a list of results. Data starts as an empty list unless an initializer replaces it.
 */
namespace SNAP.API.Contracts.Models;

public record ListResponse<T>
{
    public List<T> Data { get; init; }

    public ListResponse()
    {
        Data = new List<T>();
    }
}
