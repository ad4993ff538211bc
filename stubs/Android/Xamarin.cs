// Stand-in for Xamarin.Android.Net: the Android handler is a plain HttpClientHandler here, so the
// app's certificate callback runs for real.
namespace Xamarin.Android.Net;

public class AndroidMessageHandler : HttpClientHandler
{
}
