/*
 * Blazor page base that stores the most recently constructed instance in a static field, which
 * other code can reach.
 */
using Microsoft.AspNetCore.Components;

namespace SNAP.Portal.Mobile.Pages;

public abstract class RefreshablePageBase : ComponentBase
{
    public static RefreshablePageBase? Current = null;

    [Inject]
    public NavigationManager NavigationManager { get; set; } = null!;

    protected RefreshablePageBase()
    {
        // Each new page overwrites Current, so it always points at the last page created.
        Current = this;
    }
}
