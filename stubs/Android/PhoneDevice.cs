// Stand-in for the phone: its data folder, the MAUI Essentials services that read the device
// (preferences, secure storage, device info, app info, media picker), its main thread, its
// permissions and fingerprint sensor, and a record of what the app asked of it, for the host to show.
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using Android.Content;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Dispatching;
using Microsoft.Maui.Media;
using Microsoft.Maui.Storage;
using Plugin.Fingerprint.Abstractions;

namespace Android.StandIn;

public static class PhoneDevice
{
    public static string DataDirectory { get; set; } =
        Environment.GetEnvironmentVariable("SNAP_DEVICE_DIR") ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "snap-portal-phone");

    public static string PackageName { get; private set; } = string.Empty;

    public static HashSet<string> GrantedPermissions { get; } = [];

    public static List<string> PermissionRequests { get; } = [];

    public static List<Android.App.Notification> Notifications { get; } = [];

    public static int? AppliedStyle { get; set; }

    public static bool SettingsOpened { get; set; }

    public static bool HasQuit { get; set; }

    public static bool FingerprintEnrolled { get; set; }

    public static bool DeviceLockSet { get; set; }

    public static bool FingerprintAccepts { get; set; }

    public static List<AuthenticationRequestConfiguration> FingerprintPrompts { get; } = [];

    /// <summary>
    /// The picture that the gallery hands out; none when null.
    /// </summary>
    public static string? GalleryImagePath { get; set; }

    /// <summary>
    /// The buttons that the user taps on the dialogs to come, in turn; a dialog with no answer
    /// waiting is cancelled.
    /// </summary>
    public static Queue<string> DialogAnswers { get; } = [];

    public static event Action<string>? EventRecorded;

    public static string AnswerDialog(string? title, string? message, IEnumerable<string?> buttons, string cancel)
    {
        var answer = DialogAnswers.TryDequeue(out var tapped) ? tapped : cancel;
        Record($"dialog \"{title}\" {message} [{string.Join(" | ", buttons.Where(b => b != null))}]: {answer}");
        return answer;
    }

    public static void Record(string message, Action? change = null)
    {
        change?.Invoke();
        EventRecorded?.Invoke(message);
    }

    /// <summary>
    /// Installs the phone's services where MAUI Essentials and MAUI look for them.
    /// </summary>
    public static void Install(Assembly appAssembly)
    {
        PackageName = appAssembly.GetName().Name!.ToLowerInvariant();
        SetDefault(typeof(Preferences), "SetDefault", new PhonePreferences());
        SetDefault(typeof(SecureStorage), "SetDefault", new PhoneSecureStorage());
        SetDefault(typeof(DeviceInfo), "SetCurrent", new PhoneDeviceInfo());
        SetDefault(typeof(AppInfo), "SetCurrent", new PhoneAppInfo(appAssembly));
        SetDefault(typeof(MediaPicker), "SetDefault", new PhoneMediaPicker());
        DispatcherProvider.SetCurrent(new MainThread());
    }

    private static void SetDefault(Type type, string method, object implementation) =>
        type.GetMethod(method, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public)!.Invoke(null, [implementation]);

    private static ISharedPreferences Shared(string name) => Android.App.Application.Context.GetSharedPreferences(name, FileCreationMode.Private)!;

    private class PhonePreferences : IPreferences
    {
        private static ISharedPreferences For(string? sharedName) => Shared(sharedName ?? PackageName + "_preferences");

        public bool ContainsKey(string key, string? sharedName = null) => For(sharedName).Contains(key);

        public void Remove(string key, string? sharedName = null) => For(sharedName).Edit()!.Remove(key)!.Commit();

        public void Clear(string? sharedName = null) => For(sharedName).Edit()!.Clear()!.Commit();

        /// <summary>
        /// Every value is stored as a JSON string. MAUI instead writes ints, bools and the like as
        /// their own shared-preference types and refuses unsupported types, while here any type
        /// that System.Text.Json can serialize is accepted.
        /// </summary>
        public void Set<T>(string key, T value, string? sharedName = null) => For(sharedName).Edit()!.PutString(key, JsonSerializer.Serialize(value))!.Commit();

        public T Get<T>(string key, T defaultValue, string? sharedName = null)
        {
            var value = For(sharedName).GetString(key, null);
            return value == null ? defaultValue : JsonSerializer.Deserialize<T>(value)!;
        }
    }

    /// <summary>
    /// Values are encrypted with a key kept in the phone's key store; a value that the key cannot
    /// decrypt throws, as on Android after the key store has changed.
    /// </summary>
    private class PhoneSecureStorage : ISecureStorage
    {
        private static ISharedPreferences Store => Shared(PackageName + ".microsoft.maui.essentials.preferences");

        private static byte[] Key
        {
            get
            {
                // The key lives in a plain file under DataDirectory rather than in the Android
                // Keystore. If that file is deleted, a new 32-byte key is made on next use, so
                // values stored before no longer decrypt.
                var path = Path.Combine(DataDirectory, "keystore", PackageName + ".key");
                if (!File.Exists(path))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(path)!);
                    File.WriteAllBytes(path, RandomNumberGenerator.GetBytes(32));
                }
                return File.ReadAllBytes(path);
            }
        }

        public Task<string?> GetAsync(string key)
        {
            var stored = Store.GetString(key, null);
            if (stored == null)
            {
                return Task.FromResult<string?>(null);
            }
            var bytes = Convert.FromBase64String(stored);
            using var aes = Aes.Create();
            aes.Key = Key;
            return Task.FromResult<string?>(Encoding.UTF8.GetString(aes.DecryptCbc(bytes[16..], bytes[..16])));
        }

        public Task SetAsync(string key, string value)
        {
            using var aes = Aes.Create();
            aes.Key = Key;
            var iv = RandomNumberGenerator.GetBytes(16);
            // Stored as base64 of the 16-byte IV followed by the ciphertext; GetAsync splits the
            // bytes at 16 to match.
            Store.Edit()!.PutString(key, Convert.ToBase64String([.. iv, .. aes.EncryptCbc(Encoding.UTF8.GetBytes(value), iv)]))!.Commit();
            return Task.CompletedTask;
        }

        public bool Remove(string key)
        {
            var found = Store.Contains(key);
            Store.Edit()!.Remove(key)!.Commit();
            return found;
        }

        public void RemoveAll() => Store.Edit()!.Clear()!.Commit();
    }

    private class PhoneDeviceInfo : IDeviceInfo
    {
        public string Model => "Stand-in Phone";

        public string Manufacturer => "SNAP";

        public string Name => "stand-in";

        public string VersionString => "14";

        public Version Version => new(14, 0);

        public DevicePlatform Platform => DevicePlatform.Android;

        public DeviceIdiom Idiom => DeviceIdiom.Phone;

        public DeviceType DeviceType => DeviceType.Virtual;
    }

    private class PhoneAppInfo : IAppInfo
    {
        private readonly Assembly _appAssembly;

        public PhoneAppInfo(Assembly appAssembly)
        {
            _appAssembly = appAssembly;
        }

        public string PackageName => PhoneDevice.PackageName;

        public string Name => _appAssembly.GetName().Name!;

        /// <summary>
        /// The app's display version, from its assembly.
        /// </summary>
        public string VersionString => _appAssembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>()!.InformationalVersion.Split('+')[0];

        public Version Version => Version.Parse(VersionString);

        public string BuildString => _appAssembly.GetName().Version!.ToString();

        /// <summary>
        /// Only records that settings were opened; no settings screen appears.
        /// </summary>
        public void ShowSettingsUI() => Record("settings opened", () => SettingsOpened = true);

        public AppTheme RequestedTheme => AppTheme.Light;

        public AppPackagingModel PackagingModel => AppPackagingModel.Packaged;

        public LayoutDirection RequestedLayoutDirection => LayoutDirection.LeftToRight;
    }

    private class PhoneMediaPicker : IMediaPicker
    {
        public bool IsCaptureSupported => false;

        /// <summary>
        /// No picker is shown and options are ignored. The content type comes from the extension,
        /// so photo.jpg gives image/jpg.
        /// </summary>
        public Task<FileResult?> PickPhotoAsync(MediaPickerOptions? options = null) =>
            Task.FromResult(GalleryImagePath == null ? null : new FileResult(GalleryImagePath, "image/" + Path.GetExtension(GalleryImagePath).TrimStart('.')));

        public async Task<List<FileResult>> PickPhotosAsync(MediaPickerOptions? options = null) =>
            await PickPhotoAsync(options) is { } photo ? [photo] : [];

        public Task<FileResult?> CapturePhotoAsync(MediaPickerOptions? options = null) => throw new FeatureNotSupportedException("The phone has no camera.");

        public Task<FileResult?> PickVideoAsync(MediaPickerOptions? options = null) => Task.FromResult<FileResult?>(null);

        public Task<List<FileResult>> PickVideosAsync(MediaPickerOptions? options = null) => Task.FromResult(new List<FileResult>());

        public Task<FileResult?> CaptureVideoAsync(MediaPickerOptions? options = null) => throw new FeatureNotSupportedException("The phone has no camera.");
    }

    /// <summary>
    /// The phone's main thread: work is run on the caller's thread.
    /// </summary>
    private class MainThread : IDispatcherProvider, IDispatcher
    {
        public IDispatcher? GetForCurrentThread() => this;

        public bool IsDispatchRequired => false;

        public bool Dispatch(Action action)
        {
            action();
            return true;
        }

        public bool DispatchDelayed(TimeSpan delay, Action action)
        {
            // The delayed action runs on a thread-pool thread, not on the caller's thread, whereas
            // MAUI would run it on the main thread.
            Task.Delay(delay).ContinueWith(_ => action());
            return true;
        }

        public IDispatcherTimer CreateTimer() => throw new NotSupportedException();
    }
}
