// Stand-in for the Android-only MAUI host types. At launch it does what Android and MAUI do: the
// application installs the phone's services, builds the app from CreateMauiApp() and hands the
// app a handler over its container; the activity creates the window on create and raises the
// registered Android lifecycle events on resume.
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.StandIn;
using AndroidX.AppCompat.App;
using Microsoft.AspNetCore.Components.WebView.Maui;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Handlers;
using Microsoft.Maui.Hosting;
using Microsoft.Maui.LifecycleEvents;

namespace Microsoft.Maui
{
    public abstract class MauiApplication : Android.App.Application, IPlatformApplication
    {
        protected MauiApplication(IntPtr handle, JniHandleOwnership ownership)
        {
        }

        protected abstract MauiApp CreateMauiApp();

        public IServiceProvider Services { get; private set; } = null!;

        public IApplication Application { get; private set; } = null!;

        public virtual void OnCreate()
        {
            Context = this;
            // Unlike MAUI, this also installs the phone's Essentials services and dispatcher,
            // ahead of CreateMauiApp, so that building the app already finds them.
            PhoneDevice.Install(GetType().Assembly);
            IPlatformApplication.Current = this;
            Services = CreateMauiApp().Services;
            Application = Services.GetRequiredService<IApplication>();
            var application = (Microsoft.Maui.Controls.Application)Application;
            Microsoft.Maui.Controls.Application.Current = application;
            application.Handler = new Handler(new MauiContext(Services));
        }

        /// <summary>
        /// The handler of the application, its windows and pages: its context holds the app's container,
        /// and terminating ends the app.
        /// </summary>
        internal class Handler : IViewHandler
        {
            public Handler(IMauiContext mauiContext)
            {
                MauiContext = mauiContext;
            }

            public object? PlatformView => Context;

            public IElement? VirtualView { get; private set; }

            public IMauiContext? MauiContext { get; private set; }

            public void SetMauiContext(IMauiContext mauiContext) => MauiContext = mauiContext;

            public void SetVirtualView(IElement view) => VirtualView = view;

            public void UpdateValue(string property)
            {
            }

            public void Invoke(string command, object? args = null)
            {
                // Only Terminate is acted on, and it only records the quit; other commands, such
                // as opening or closing a window, are ignored, unlike MAUI's application handler.
                if (command == "Terminate")
                {
                    PhoneDevice.Record("app quit", () => PhoneDevice.HasQuit = true);
                }
            }

            public void DisconnectHandler()
            {
            }

            public bool HasContainer { get; set; }

            public object? ContainerView => null;

            IView? IViewHandler.VirtualView => VirtualView as IView;

            public Graphics.Size GetDesiredSize(double widthConstraint, double heightConstraint) => Graphics.Size.Zero;

            public void PlatformArrange(Graphics.Rect frame)
            {
            }
        }
    }

    public class MauiAppCompatActivity : AppCompatActivity
    {
        internal static Activity? Current { get; private set; }

        /// <summary>
        /// The window that the app created for this activity.
        /// </summary>
        public Microsoft.Maui.Controls.Window? MauiWindow { get; private set; }

        protected override void OnCreate(Bundle? savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Current = this;
            var platformApplication = IPlatformApplication.Current!;
            var mauiContext = new MauiContext(new PhoneDialogs(platformApplication.Services));
            MauiWindow = (Microsoft.Maui.Controls.Window)platformApplication.Application.CreateWindow(new ActivationState(mauiContext));
            MauiWindow.Handler = new MauiApplication.Handler(mauiContext);
            MauiWindow.Page!.Handler = new MauiApplication.Handler(mauiContext);
            // Where MAUI attaches the platform web view, the stub starts the headless
            // BlazorWebView itself, and only when the window's page is a ContentPage whose content
            // is a BlazorWebView.
            if (MauiWindow.Page is ContentPage { Content: BlazorWebView blazorWebView })
            {
                blazorWebView.Start(platformApplication.Services);
            }
        }

        /// <summary>
        /// The window's services: the app's container, and the phone's dialogs that MAUI's alert
        /// manager looks up by key.
        /// </summary>
        private class PhoneDialogs(IServiceProvider services) : IKeyedServiceProvider
        {
            public object? GetService(Type serviceType) => services.GetService(serviceType);

            public object? GetKeyedService(Type serviceType, object? serviceKey) => serviceKey switch
            {
                "Microsoft.Maui.Controls.DisplayAlert" => (Func<Page, AlertArguments, Task<bool>>)((_, alert) =>
                    Task.FromResult(PhoneDevice.AnswerDialog(alert.Title, alert.Message, [alert.Accept, alert.Cancel], alert.Cancel) == alert.Accept)),
                "Microsoft.Maui.Controls.DisplayActionSheet" => (Func<Page, ActionSheetArguments, Task<string>>)((_, sheet) =>
                    Task.FromResult(PhoneDevice.AnswerDialog(sheet.Title, null, [.. sheet.Buttons, sheet.Cancel], sheet.Cancel))),
                _ => (services as IKeyedServiceProvider)?.GetKeyedService(serviceType, serviceKey)
            };

            public object GetRequiredKeyedService(Type serviceType, object? serviceKey) =>
                GetKeyedService(serviceType, serviceKey) ?? throw new InvalidOperationException($"No service {serviceType} for {serviceKey}.");
        }

        protected override void OnResume()
        {
            base.OnResume();
            // Only OnResume handlers are ever raised; lifecycle events such as OnCreate or
            // OnPause, which MAUI's activity also raises, are never invoked here.
            IPlatformApplication.Current!.Services.GetRequiredService<ILifecycleEventService>()
                .InvokeEvents<AndroidLifecycle.OnResume>(nameof(AndroidLifecycle.OnResume), del => del(this));
        }
    }
}

namespace Microsoft.Maui.ApplicationModel
{
    public static class PlatformExtensions
    {
        extension(Platform)
        {
            // The last activity created; unlike MAUI's tracking, it is never cleared when that
            // activity pauses or is destroyed.
            public static Activity? CurrentActivity => MauiAppCompatActivity.Current;
        }
    }
}

namespace Microsoft.Maui.LifecycleEvents
{
    public static class AndroidLifecycle
    {
        public delegate void OnResume(Activity activity);
    }

    public interface IAndroidLifecycleBuilder : ILifecycleBuilder
    {
    }

    public static class AndroidLifecycleExtensions
    {
        public static ILifecycleBuilder AddAndroid(this ILifecycleBuilder builder, Action<IAndroidLifecycleBuilder> configureDelegate)
        {
            configureDelegate(new AndroidLifecycleBuilder(builder));
            return builder;
        }

        public static IAndroidLifecycleBuilder OnResume(this IAndroidLifecycleBuilder builder, AndroidLifecycle.OnResume del)
        {
            builder.AddEvent(nameof(AndroidLifecycle.OnResume), del);
            return builder;
        }

        private class AndroidLifecycleBuilder : IAndroidLifecycleBuilder
        {
            private readonly ILifecycleBuilder _builder;

            public AndroidLifecycleBuilder(ILifecycleBuilder builder)
            {
                _builder = builder;
            }

            public void AddEvent<TDelegate>(string eventName, TDelegate action) where TDelegate : Delegate => _builder.AddEvent(eventName, action);
        }
    }
}
