// Stand-in for Xamarin.Essentials.DeviceInfo: the device is this machine, so only the two members
// the app calls (Name, Idiom) are answered from it.
using System;

namespace Xamarin.Essentials
{
    public static class DeviceInfo
    {
        public static string Name => Environment.MachineName;

        public static string Idiom => "Desktop";
    }
}
