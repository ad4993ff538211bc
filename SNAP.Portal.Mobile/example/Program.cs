/*
 * Sets up a console logger and echoes phone events. It then starts the app in Android's order:
 * application create, activity create, then resume. It takes the BlazorWebView from the window's
 * page and reads commands from standard input until the phone reports a quit or input ends. Each
 * command drives one part of the phone or the messaging service.
 */
using Android.Runtime;
using Android.StandIn;
using Firebase.Messaging;
using Microsoft.AspNetCore.Components.WebView.Maui;
using Microsoft.Maui.Controls;
using Serilog;
using SNAP.Portal.Mobile;
using SNAP.Portal.Mobile.Platforms.Android;

// Launches the app as Android does, then lets a user drive the phone from standard input.
Log.Logger = new LoggerConfiguration()
    .WriteTo.Console(outputTemplate: "[log] {Level:u3} {Message} {Properties}{NewLine}{Exception}")
    .CreateLogger();
PhoneDevice.EventRecorded += message => Console.WriteLine($"[phone] {message}");

var application = new MainApplication(IntPtr.Zero, JniHandleOwnership.DoNotTransfer);
application.OnCreate();
var activity = new MainActivity();
// The casts below read MauiWindow only after create and resume have run, and they expect a
// ContentPage whose content is the web view.
activity.PerformCreate(null);
activity.PerformResume();
var webView = (BlazorWebView)((ContentPage)activity.MauiWindow!.Page!).Content;

Console.WriteLine("Commands: show | tap <button text> | resume | permission on|off | push [text] | token <value> | quit");
while (!PhoneDevice.HasQuit && Console.ReadLine() is { } line)
{
    // Splits at the first space only, so "tap Sign In" gives tap and "Sign In". A blank line gives
    // two empty strings and lands in the empty case.
    var (command, argument) = line.Trim().Split(' ', 2) is [var c, .. var rest] ? (c, rest.FirstOrDefault() ?? string.Empty) : (string.Empty, string.Empty);
    switch (command)
    {
        case "show":
            // Lets the page finish loading before it is shown.
            webView.WaitFor(html => !html.Contains("snap-loading"), TimeSpan.FromSeconds(10));
            Console.WriteLine(webView.Html);
            break;
        case "tap":
            Console.WriteLine(webView.TapButton(argument) ? $"tapped {argument}" : $"no button '{argument}' on the screen");
            break;
        case "resume":
            activity.PerformResume();
            Console.WriteLine($"resumed; page loads so far: {webView.Loads}");
            break;
        case "permission":
            if (argument == "on") PhoneDevice.GrantedPermissions.Add(Android.Manifest.Permission.PostNotifications);
            else PhoneDevice.GrantedPermissions.Remove(Android.Manifest.Permission.PostNotifications);
            Console.WriteLine($"notifications {(argument == "on" ? "allowed" : "blocked")} in the phone's settings");
            break;
        case "push":
            // Non-empty text goes in under the key default, and with no text the message carries
            // no data.
            var data = argument.Length > 0 ? new Dictionary<string, string> { ["default"] = argument } : new Dictionary<string, string>();
            new SnapFirebaseMessagingService().OnMessageReceived(new RemoteMessage(data));
            Console.WriteLine($"notifications posted so far: {PhoneDevice.Notifications.Count}");
            break;
        case "token":
            new SnapFirebaseMessagingService().OnNewToken(argument);
            Console.WriteLine($"stored DeviceToken: {Microsoft.Maui.Storage.Preferences.Default.Get("DeviceToken", "(none)")}");
            break;
        case "quit":
            Application.Current!.Quit();
            break;
        case "":
            break;
        default:
            Console.WriteLine($"unknown command '{command}'");
            break;
    }
}
