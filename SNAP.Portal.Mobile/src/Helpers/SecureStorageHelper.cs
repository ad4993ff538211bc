/*
 * Reads a secure-storage value. If that read throws, it clears the Android shared-preferences file
 * that MAUI Essentials uses for this package and tries the read again.
 */
namespace SNAP.Portal.Mobile.Helpers;

public static class SecureStorageHelper
{
    public static async Task<string?> GetWithErrorHandlingAsync(this ISecureStorage secureStorage, string key)
    {
        try
        {
            return await secureStorage.GetAsync(key);
        }
        catch
        {
            var name = AppInfo.Current.PackageName + ".microsoft.maui.essentials.preferences";

            Android.App.Application.Context.GetSharedPreferences(name, Android.Content.FileCreationMode.Private)?.Edit()?.Clear()?.Commit();

            // The retry goes through the static SecureStorage rather than the instance passed in,
            // and it has no catch, so a second failure reaches the caller.
            return await SecureStorage.GetAsync(key);
        }
    }
}
