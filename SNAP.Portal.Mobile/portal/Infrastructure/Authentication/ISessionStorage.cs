namespace SNAP.Portal.Infrastructure.Authentication;

public interface ISessionStorage
{
    Task<DateTime?> GetLastActivityTimestampAsync();

    Task SetLastActivityTimestampAsync(DateTime activityDateTime);

    Task<HashSet<Guid>> GetDisabledSalesDialerKeysAsync();

    Task AddDisabledSalesDialerKeyAsync(Guid salesDialerKey);
}

/// <summary>
/// A stored value tagged with the key of the login that stored it.
/// </summary>
public record SessionValue<T>(string AuthTokenKey, T Value);
