/*
 * Android application entry point: forces AppCompat light mode during construction and builds the
 * MAUI app through MauiProgram.
 */
using Android.App;
using Android.Runtime;

using AndroidX.AppCompat.App;

namespace SNAP.Portal.Mobile
{
    [Application]
    public class MainApplication : MauiApplication
    {
        public MainApplication(IntPtr handle, JniHandleOwnership ownership)
            : base(handle, ownership)
        {
            AppCompatDelegate.DefaultNightMode = AppCompatDelegate.ModeNightNo;
        }

        protected override MauiApp CreateMauiApp() => MauiProgram.CreateMauiApp();
    }
}
