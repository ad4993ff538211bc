/*
 * Hosts the main content page and forces the app-wide theme to light.
 */
namespace SNAP.Portal.Mobile
{
    public partial class MainPage : ContentPage
    {
        public MainPage()
        {
            InitializeComponent();
            Microsoft.Maui.Controls.Application.Current.UserAppTheme = AppTheme.Light;
        }
    }
}
