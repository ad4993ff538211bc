/*
 * Lists the two mobile device platforms, with Android as 0 and iOS as 1.
 */
namespace SNAP.API.Contracts.Models;

public enum MobileDevicePlatform
{
    Android,
    iOS
}
