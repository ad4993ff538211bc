// Stand-in for the parts of Android (Mono.Android) that the app calls. The phone's side of each
// call is done by PhoneDevice, which records what the app asks of it.
using System.Text.Json;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.StandIn;

namespace Android
{
    public static class Manifest
    {
        public static class Permission
        {
            public const string PostNotifications = "android.permission.POST_NOTIFICATIONS";
        }
    }
}

namespace Android.Runtime
{
    public enum JniHandleOwnership
    {
        DoNotTransfer,
        TransferLocalRef,
        TransferGlobalRef
    }
}

namespace Android.OS
{
    public class Bundle
    {
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges
    {
        Orientation = 0x80,
        ScreenLayout = 0x100,
        UiMode = 0x200,
        ScreenSize = 0x400,
        SmallestScreenSize = 0x800,
        Density = 0x1000
    }

    public enum ScreenOrientation
    {
        Unspecified = -1,
        Landscape = 0,
        Portrait = 1
    }

    public enum Permission
    {
        Denied = -1,
        Granted = 0
    }
}

namespace Android.Content.Res
{
    public class Resources
    {
        public class Theme
        {
            /// <summary>
            /// This stub only records the resource id in PhoneDevice.AppliedStyle, whereas Android
            /// applies the style's attributes to the theme.
            /// </summary>
            public void ApplyStyle(int resId, bool force) => PhoneDevice.Record($"theme applied: {resId:x}", () => PhoneDevice.AppliedStyle = resId);
        }
    }
}

namespace Android.Content
{
    public enum FileCreationMode
    {
        Private = 0
    }

    [Flags]
    public enum ActivityFlags
    {
        SingleTop = 0x20000000,
        ClearTop = 0x4000000
    }

    public abstract class Context
    {
        public const string NotificationService = "notification";

        /// <summary>
        /// The mode is ignored and a new JSON-file-backed object is returned on each call, whereas
        /// Android keeps an XML file per name and reuses one instance.
        /// </summary>
        public ISharedPreferences? GetSharedPreferences(string? name, FileCreationMode mode) => new SharedPreferences(name!);

        /// <summary>
        /// Only the notification service exists here and every other name gives null, where Android
        /// returns the matching system service.
        /// </summary>
        public object? GetSystemService(string name) => name == NotificationService ? new Android.App.NotificationManager() : null;
    }

    public class Intent
    {
        public Intent(Context packageContext, Type type)
        {
            Component = type;
        }

        public Type Component { get; }

        public ActivityFlags Flags { get; private set; }

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }
    }

    public interface ISharedPreferences
    {
        string? GetString(string key, string? defValue);

        bool Contains(string key);

        ISharedPreferencesEditor? Edit();
    }

    public interface ISharedPreferencesEditor
    {
        ISharedPreferencesEditor? PutString(string key, string? value);

        ISharedPreferencesEditor? Remove(string key);

        ISharedPreferencesEditor? Clear();

        bool Commit();
    }

    /// <summary>
    /// Shared preferences kept as a JSON file in the phone's data folder, one file a name.
    /// </summary>
    internal class SharedPreferences : ISharedPreferences, ISharedPreferencesEditor
    {
        private readonly string _path;
        private readonly Dictionary<string, string?> _pending = [];
        private bool _clear;

        public SharedPreferences(string name)
        {
            _path = Path.Combine(PhoneDevice.DataDirectory, "shared_prefs", name + ".json");
        }

        private Dictionary<string, string> Read() =>
            File.Exists(_path) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(_path))! : [];

        public string? GetString(string key, string? defValue) => Read().GetValueOrDefault(key, defValue!);

        public bool Contains(string key) => Read().ContainsKey(key);

        /// <summary>
        /// Returns the preferences object itself, so uncommitted edits are shared by all editors
        /// taken from it; Android gives a separate editor per Edit call.
        /// </summary>
        public ISharedPreferencesEditor? Edit() => this;

        public ISharedPreferencesEditor? PutString(string key, string? value)
        {
            _pending[key] = value;
            return this;
        }

        public ISharedPreferencesEditor? Remove(string key) => PutString(key, null);

        public ISharedPreferencesEditor? Clear()
        {
            _clear = true;
            _pending.Clear();
            return this;
        }

        public bool Commit()
        {
            var values = _clear ? [] : Read();
            foreach (var (key, value) in _pending)
            {
                if (value == null) values.Remove(key); else values[key] = value;
            }
            _pending.Clear();
            _clear = false;
            Directory.CreateDirectory(Path.GetDirectoryName(_path)!);
            File.WriteAllText(_path, JsonSerializer.Serialize(values));
            return true;
        }
    }
}

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public ConfigChanges ConfigurationChanges { get; set; }

        public string? Theme { get; set; }

        public bool MainLauncher { get; set; }

        public ScreenOrientation ScreenOrientation { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ApplicationAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceAttribute : Attribute
    {
        public bool Exported { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions)
        {
            Actions = actions;
        }

        public string[] Actions { get; }
    }

    public class Application : Context
    {
        /// <summary>
        /// The application context, set when the application is created.
        /// </summary>
        public static Context Context { get; protected set; } = null!;
    }

    /// <summary>
    /// The host drives an activity's lifecycle through PerformCreate and PerformResume.
    /// </summary>
    public class Activity : Context
    {
        public Resources.Theme? Theme { get; } = new();

        protected virtual void OnCreate(Bundle? savedInstanceState)
        {
        }

        protected virtual void OnResume()
        {
        }

        public void PerformCreate(Bundle? savedInstanceState) => OnCreate(savedInstanceState);

        public void PerformResume() => OnResume();
    }

    public class Service : Context
    {
    }

    public enum NotificationImportance
    {
        Default = 3
    }

    public class NotificationChannel
    {
        public NotificationChannel(string id, string name, NotificationImportance importance)
        {
            Id = id;
        }

        public string Id { get; }

        public string? Description { get; set; }
    }

    public class NotificationManager
    {
        public void CreateNotificationChannel(NotificationChannel channel) => PhoneDevice.Record($"notification channel created: {channel.Id}");
    }

    [Flags]
    public enum PendingIntentFlags
    {
        UpdateCurrent = 0x8000000,
        Immutable = 0x4000000
    }

    public class PendingIntent
    {
        private PendingIntent(Intent intent, PendingIntentFlags flags)
        {
            Intent = intent;
            Flags = flags;
        }

        public Intent Intent { get; }

        public PendingIntentFlags Flags { get; }

        /// <summary>
        /// The context and request code are ignored and a new object is always returned, whereas
        /// Android uses the request code to tell pending intents apart.
        /// </summary>
        public static PendingIntent? GetActivity(Context? context, int requestCode, Intent intent, PendingIntentFlags flags) => new(intent, flags);
    }

    public record Notification(string ChannelId, int SmallIcon, string? ContentText, PendingIntent? ContentIntent, bool AutoCancel);
}
