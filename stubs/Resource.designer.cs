// Stand-in for the Resource class that the Android build generates from the app's resources under
// Platforms/Android/Resources.
namespace SNAP.Portal.Mobile;

public partial class Resource
{
    public partial class Mipmap
    {
        public const int appicon = 0x7f0d0000;
    }

    public partial class Style
    {
        public const int MainTheme = 0x7f0f0000;
    }
}
