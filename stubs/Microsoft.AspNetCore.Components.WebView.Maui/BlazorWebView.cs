// Stand-in for MAUI's BlazorWebView: a headless web view. It renders its root components with the
// app's own services (through bunit's renderer) into the host page's elements as HTML, lets the
// host tap a button by its text, and renders the page afresh on a forceLoad navigation.
using System.Collections.ObjectModel;
using Bunit;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Controls;

namespace Microsoft.AspNetCore.Components.WebView.Maui
{
    public class RootComponent
    {
        public string? Selector { get; set; }

        public Type? ComponentType { get; set; }
    }

    public class BlazorWebView : View
    {
        private BunitContext? _context;
        private readonly List<(RootComponent Root, IRenderedComponent<Bunit.Rendering.ContainerFragment> Rendered)> _rendered = [];

        public string? HostPage { get; set; }

        public ObservableCollection<RootComponent> RootComponents { get; } = [];

        /// <summary>
        /// How many times the page has been loaded, the first load included.
        /// </summary>
        public int Loads { get; private set; }

        /// <summary>
        /// Loads the page with the app's services, as the platform web view does when it is attached.
        /// </summary>
        public void Start(IServiceProvider services)
        {
            _context = new BunitContext();
            _context.JSInterop.Mode = JSRuntimeMode.Loose;
            foreach (var placeholder in _context.Services.Where(d => d.ServiceType == typeof(AuthenticationStateProvider)
                         || d.ServiceType == typeof(IAuthorizationService) || d.ServiceType == typeof(HttpClient)).ToList())
            {
                _context.Services.Remove(placeholder);
            }
            _context.Services.AddSingleton<NavigationManager>(new WebViewNavigationManager(Reload));
            _context.Services.AddFallbackServiceProvider(services);
            Load();
        }

        private void Load()
        {
            Loads++;
            foreach (var root in RootComponents)
            {
                _rendered.Add((root, _context!.Render(builder =>
                {
                    builder.OpenComponent(0, root.ComponentType!);
                    builder.CloseComponent();
                })));
            }
        }

        private void Reload()
        {
            _context!.DisposeComponentsAsync().GetAwaiter().GetResult();
            _rendered.Clear();
            Load();
        }

        /// <summary>
        /// The host page with each root component's markup in its element.
        /// </summary>
        public string Html
        {
            get
            {
                var page = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, HostPage!));
                foreach (var (root, rendered) in _rendered)
                {
                    var id = root.Selector!.TrimStart('#');
                    page = page.Replace($"<div id=\"{id}\"></div>", $"<div id=\"{id}\">{rendered.Markup}</div>");
                }
                return page;
            }
        }

        /// <summary>
        /// Waits until the rendered markup satisfies the condition; false when the time runs out first.
        /// </summary>
        public bool WaitFor(Func<string, bool> condition, TimeSpan timeout)
        {
            try
            {
                _rendered[0].Rendered.WaitForState(() => condition(_rendered[0].Rendered.Markup), timeout);
                return true;
            }
            catch (Bunit.Extensions.WaitForHelpers.WaitForFailedException)
            {
                return false;
            }
        }

        /// <summary>
        /// Taps the first button whose text is the given text; false when the page shows none.
        /// </summary>
        public bool TapButton(string text)
        {
            var button = _rendered.SelectMany(r => r.Rendered.FindAll("button")).FirstOrDefault(b => b.TextContent.Trim() == text);
            button?.Click();
            return button != null;
        }

        private class WebViewNavigationManager : NavigationManager
        {
            private readonly Action _reload;

            public WebViewNavigationManager(Action reload)
            {
                _reload = reload;
                Initialize("https://0.0.0.1/", "https://0.0.0.1/");
            }

            protected override void NavigateToCore(string uri, NavigationOptions options)
            {
                Uri = ToAbsoluteUri(uri).ToString();
                if (options.ForceLoad)
                {
                    _reload();
                    return;
                }
                NotifyLocationChanged(false);
            }
        }
    }
}

namespace Microsoft.Extensions.DependencyInjection
{
    public static class BlazorWebViewServiceCollectionExtensions
    {
        /// <summary>
        /// The platform web view needs no services here; the stand-in keeps the call.
        /// </summary>
        public static IServiceCollection AddMauiBlazorWebView(this IServiceCollection services) => services;
    }
}
