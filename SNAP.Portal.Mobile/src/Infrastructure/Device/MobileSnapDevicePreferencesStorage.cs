/*
 * Reads and writes device preferences through MAUI Preferences. MobileVersionPreferencesData is
 * stored as a JSON string; every other type is handed to Preferences as is. A key must be read
 * with the same T it was written with, because the two paths store different representations.
 */
using System.Text.Json;
using SNAP.Portal.Infrastructure.Device;

namespace SNAP.Portal.Mobile.Infrastructure.Device;

public class MobileSnapDevicePreferencesStorage : ISnapDevicePreferencesStorage
{
    public void SetDevicePreferencesData<T>(string key, T data)
    {
        // The type check is exact, so subclasses of MobileVersionPreferencesData take the direct
        // path.
        if (typeof(T) == typeof(MobileVersionPreferencesData))
        {
            Preferences.Default.Set(key, JsonSerializer.Serialize(data));
        }
        else
        {
            // T must be a type Preferences can store natively here.
            Preferences.Default.Set(key, data);
        }
    }

    /// <summary>
    /// Returns the default value if one is not set
    /// </summary>
    public T GetDevicePreferencesData<T>(string key, T defaultValue)
    {
        if (typeof(T) == typeof(MobileVersionPreferencesData))
        {
            string data = Preferences.Default.Get(key, string.Empty);
            // A missing key yields the empty-string default, which maps to the caller's
            // defaultValue.
            if (string.IsNullOrEmpty(data))
            {
                return defaultValue;
            }

            T? currentMobileVersion = JsonSerializer.Deserialize<T>(data);
            // Stored JSON of "null" deserializes to null and is also replaced by defaultValue.
            if (currentMobileVersion is null)
            {
                return defaultValue;
            }

            return currentMobileVersion;
        }
        else
        {
            return Preferences.Default.Get(key, defaultValue);
        }
    }

    public void RemovePreferencesData(string key)
    {
        Preferences.Default.Remove(key);
    }
}
