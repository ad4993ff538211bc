/*
 * Stores one remembered email; the record adds RememberedEmailExipiryDate beside it.
 */
namespace SNAP.Portal.Infrastructure.Authentication;

public interface IRememberMyEmailStorage
{
    Task SetAsync(string email);

    Task<string?> GetAsync();

    Task RemoveAsync();
}

public record RememberMyEmailData(string Email, DateTime RememberedEmailExipiryDate);
