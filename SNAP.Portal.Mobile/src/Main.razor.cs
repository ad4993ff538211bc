/*
 * When the root Blazor component initializes, it registers the device description and the app
 * version as log event enrichers, so later log events carry both values.
 */
using Microsoft.AspNetCore.Components;

using SNAP.Portal.Infrastructure.Device;
using SNAP.Portal.Infrastructure.Logging;
using SNAP.Portal.Mobile.Pages;

namespace SNAP.Portal.Mobile
{
    partial class Main : RefreshablePageBase
    {
        [Inject] private IEventEnrichersScopeLogger EventEnrichersScopeLogger { get; set; } = default!;
        [Inject] private ISnapDeviceProvider SnapDeviceProvider { get; set; } = default!;

        protected override void OnInitialized()
        {
            // A null device description becomes an empty string, so this enricher is always
            // registered with a value.
            EventEnrichersScopeLogger.AddEventEnricher("DeviceInfo", SnapDeviceProvider.GetDeviceInfo() ?? string.Empty);
            EventEnrichersScopeLogger.AddEventEnricher("AppVersionInfo", SnapDeviceProvider.GetCurrentMobileVersion());
        }
    }
}
