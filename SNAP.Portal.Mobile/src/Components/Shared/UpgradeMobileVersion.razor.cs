/*
 * Gates its child content behind a mobile app version check. On initialization it sends a MediatR
 * Query, and the nested QueryHandler decides whether an upgrade prompt is needed. Until that
 * finishes, a loading view renders inside the unauthorized layout. A null result shows the child
 * content, and a non-null ViewModel shows an update page instead. The "MobileVersion" device
 * preference links the two halves: dismissing the prompt writes the current version and time, and
 * the handler reads them to suppress repeat prompts.
 */
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Configuration;
using SNAP.API.Contracts.Endpoints.Mobile.GetMobileVersion;
using SNAP.Portal.Components;
using SNAP.Portal.Components.Shared;
using SNAP.Portal.Infrastructure.Configuration.Extensions;
using SNAP.Portal.Infrastructure.Device;
using SNAP.Portal.Services;

namespace SNAP.Portal.Mobile.Components.Shared;

[Authorize]
public class UpgradeMobileVersion : ComponentBase
{
    [Inject]
    private IMediator Mediator { get; set; } = null!;

    [Inject]
    private ISnapDeviceProvider SnapDeviceProvider { get; set; } = null!;

    [Inject]
    private ISnapDevicePreferencesStorage SnapDevicePreferencesStorage { get; set; } = null!;

    [Parameter]
    [EditorRequired]
    public RenderFragment ChildContent { get; set; } = null!;

    /// <summary>
    /// Set only after the query completes, so a null Model before then means "loading" and a null
    /// Model afterwards means "no prompt, show content".
    /// </summary>
    private bool Processed { get; set; }

    private ViewModel? Model { get; set; }

    protected override async Task OnInitializedAsync()
    {
        // A null result from the handler means no prompt is needed, so the next render shows
        // ChildContent directly.
        Model = await Mediator.Send(new Query());
        Processed = true;
    }

    /// <summary>
    /// preventUse comes from the model: a required update can only close the app, while an optional
    /// one can be dismissed.
    /// </summary>
    private void OnActionButtonClick(bool preventUse)
    {
        if (preventUse)
        {
            SnapDeviceProvider.CloseApplication();
        }
        else
        {
            // Records the version and time of dismissal so the handler skips the prompt for this
            // version until the configured interval has passed.
            SnapDevicePreferencesStorage.SetDevicePreferencesData("MobileVersion", 
                new MobileVersionPreferencesData(SnapDeviceProvider.GetCurrentMobileVersion(), DateTime.Now));
            // Clearing Model while Processed is already true makes the re-render after the click
            // show ChildContent.
            Model = null;
        }
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Both conditions are needed, since Model is also null while the query is still running.
        if (Processed && Model == null)
        {
            builder.AddContent(0, ChildContent);
            return;
        }

        builder.OpenComponent<LayoutView>(1);
        builder.AddComponentParameter(2, "Layout", typeof(UnauthorizedMainLayout));
        builder.AddComponentParameter(3, "ChildContent", (RenderFragment)RenderPageContent);
        builder.CloseComponent();
    }

    private void RenderPageContent(RenderTreeBuilder builder)
    {
        // This branch is reached only before the query finishes, because a processed null model
        // returns earlier in BuildRenderTree.
        if (Model == null)
        {
            builder.OpenComponent<SnapLoading>(0);
            builder.AddComponentParameter(1, "UseInPage", false);
            builder.AddComponentParameter(2, "Title", "Patient Portal");
            builder.CloseComponent();
            return;
        }

        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "snap-authentication-page snap-upgrade-version-page");

        builder.OpenElement(5, "h1");
        builder.AddContent(6, Model.PreventUse ? "Update Required" : "Update Available");
        builder.CloseElement();

        builder.OpenElement(7, "p");
        builder.AddContent(8, Model.Message);
        builder.CloseElement();

        builder.OpenElement(9, "div");
        builder.AddAttribute(10, "class", "d-flex justify-content-center");
        builder.OpenElement(11, "a");
        builder.AddAttribute(12, "class", "btn btn-link snap-upgrade-version-page__store-link");
        builder.AddAttribute(13, "href", Model.AppStoreUrl);
        builder.OpenElement(14, "i");
        // Any platform other than Android gets the App Store icon.
        var storeIcon = SnapDeviceProvider.GetDevicePlatform() == SnapDevicePlatform.Android ? "fa-google-play" : "fa-app-store-ios";
        builder.AddAttribute(15, "class", "fa-brands " + storeIcon);
        builder.CloseElement();
        builder.AddContent(16, " Update ");
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(17, "div");
        builder.AddAttribute(18, "class", "d-flex justify-content-center mt-3");
        builder.OpenElement(19, "button");
        builder.AddAttribute(20, "class", "btn btn-primary");
        // Model is read when the click happens, not when the button is rendered.
        builder.AddAttribute(21, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnActionButtonClick(Model!.PreventUse)));
        builder.AddContent(22, Model.PreventUse ? "Close" : "Proceed to Log In");
        builder.CloseElement();
        builder.CloseElement();

        builder.CloseElement();
    }

    public record ViewModel
    {
        public bool PreventUse { get; init; }

        public string Message { get; init; } = null!;

        public string AppStoreUrl { get; init; } = null!;
    }

    public record Query : IRequest<ViewModel>;

    public class QueryHandler : IRequestHandler<Query, ViewModel>
    {
        private readonly IWebApiClient _webApiClient;
        private readonly IConfiguration _configuration;
        private readonly ISnapDeviceProvider _snapDeviceProvider;
        private readonly ISnapDevicePreferencesStorage _snapDevicePreferencesStorage;

        public QueryHandler(
            IWebApiClient webApiClient, 
            IConfiguration configuration, 
            ISnapDeviceProvider snapDeviceProvider, 
            ISnapDevicePreferencesStorage snapDevicePreferencesStorage)
        {
            _webApiClient = webApiClient;
            _configuration = configuration;
            _snapDeviceProvider = snapDeviceProvider;
            _snapDevicePreferencesStorage = snapDevicePreferencesStorage;
        }

        /// <summary>
        /// Returns null, meaning no prompt, when the same version was dismissed within the
        /// configured interval or when the API reports nothing. Otherwise it builds a ViewModel
        /// from the API response and the configured store URL.
        /// </summary>
        public async Task<ViewModel?> Handle(Query request, CancellationToken cancellationToken)
        {
            var settings = _configuration.GetAppStoreSettings();
            var currentMobileVersion = _snapDeviceProvider.GetCurrentMobileVersion();

            var mobileVersionPreferencesData = _snapDevicePreferencesStorage.GetDevicePreferencesData<MobileVersionPreferencesData>("MobileVersion");
            // The version comparison ignores case, and a stored entry for a different version is
            // ignored, so a newly installed version is always checked against the API.
            if (mobileVersionPreferencesData != null && string.Equals(currentMobileVersion, mobileVersionPreferencesData.Version, StringComparison.OrdinalIgnoreCase))
            {
                // For example, a dismissal at 09:00 with a 24-hour interval yields a next
                // occurrence of 09:00 the following day, and earlier calls return null without
                // calling the API.
                var nextOccurance = mobileVersionPreferencesData.LastApperance.Add(settings.UpgradeAppMessageOccurance);
                if(nextOccurance > DateTime.Now)
                {
                    return null;
                }
            }

            var response = await _webApiClient.GetMobileVersionAsync(currentMobileVersion, cancellationToken);
            // A null response clears the stored dismissal, so a later prompt is not suppressed by
            // an old timestamp.
            if (response == null)
            {
                _snapDevicePreferencesStorage.RemovePreferencesData("MobileVersion");
                return null;
            }
            return new ViewModel
            {
                PreventUse = response.PreventUse,
                Message = response.Message,
                AppStoreUrl = settings.Url
            };
        }
    }
}
