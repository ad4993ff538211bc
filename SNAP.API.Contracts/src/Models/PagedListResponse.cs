/*
 * Adds paging metadata to ListResponse. ToPagedList counts the whole query and then fetches one
 * page of it. The constructor works out the page count from that total.
 */
namespace SNAP.API.Contracts.Models;

public record PagedListResponse<T> : ListResponse<T> where T : class
{
    public int CurrentPage { get; private set; }

    public int TotalPages { get; private set; }

    public int PageSize { get; private set; }

    public int TotalCount { get; private set; }

    public PagedListResponse(List<T> data, int count, int pageNumber, int pageSize)
    {
        TotalCount = count;
        PageSize = pageSize;
        CurrentPage = pageNumber;
        // Rounds up so a partial last page still counts: 45 items at 20 per page gives 3 pages.
        TotalPages = (int)Math.Ceiling(count / (double)pageSize);

        Data = data;
    }

    public bool HasPrevious => CurrentPage > 1;

    public bool HasNext => CurrentPage < TotalPages;

    public static PagedListResponse<T> ToPagedList(IQueryable<T> source, int pageNumber, int pageSize)
    {
        var count = source.Count();
        // Pages are 1-based, so page 3 with a size of 20 skips 40 items and takes up to 20.
        var data = source.Skip((pageNumber - 1) * pageSize).Take(pageSize).ToList();

        return new PagedListResponse<T>(data, count, pageNumber, pageSize);
    }
}
