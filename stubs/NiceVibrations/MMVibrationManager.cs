// Stand-in for NiceVibrations (haptics): each haptic is printed as "[NiceVibrations] Haptic <type>" and kept
// in Played for tests and the host. The stand-in device supports haptics. HapticTypes is declared in src.
using System.Collections.Generic;

namespace MoreMountains.NiceVibrations
{
    public static class MMVibrationManager
    {
        public static readonly List<HapticTypes> Played = new List<HapticTypes>();

        public static void Haptic(HapticTypes type)
        {
            Console.WriteLine($"[NiceVibrations] Haptic {type}");
            Played.Add(type);
        }

        public static bool HapticsSupported() => true;
    }
}
