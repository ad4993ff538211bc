/*
 * Loads the application's XAML and, on Android, makes the soft keyboard resize the window before
 * showing MainPage inside a new Window.
 */
using Microsoft.Maui.Controls.PlatformConfiguration.AndroidSpecific;

namespace SNAP.Portal.Mobile;

public partial class App : Microsoft.Maui.Controls.Application
{	
	public App()
	{
		InitializeComponent();
	}
	
	protected override Window CreateWindow(IActivationState? activationState)
	{
		On<Microsoft.Maui.Controls.PlatformConfiguration.Android>()
			.UseWindowSoftInputModeAdjust(WindowSoftInputModeAdjust.Resize);
		
		return new Window(new MainPage());
	}
}
