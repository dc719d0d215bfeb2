/*
 * Compares colours channel by channel within a tolerance, with or without alpha, and builds
 * Color32 copies whose alpha is replaced.
 */
using UnityEngine;

namespace Common.Component
{
    public static class ColorExtension
    {
        public static bool IsSameColor(this Color source, Color compare)
        {
            return source.IsSameColor(compare, 0.01);
        }
        
        /// <summary>
        /// Each of r, g and b must differ by strictly less than precision, and alpha is ignored.
        /// With the default 0.01, r 0.500 against 0.505 passes, while 0.500 against 0.520 fails.
        /// </summary>
        public static bool IsSameColor(this Color source, Color compare, double precision)
        {
            return Mathf.Abs(source.r - compare.r) < precision &&
                   Mathf.Abs(source.g - compare.g) < precision &&
                   Mathf.Abs(source.b - compare.b) < precision;
        }
        
        public static bool IsSameColorAndAlpha(this Color source, Color compare)
        {
            return source.IsSameColorAndAlpha(compare, 0.01);
        }
        
        public static bool IsSameColorAndAlpha(this Color source, Color compare, double precision)
        {
            return source.IsSameColor(compare, precision) && Mathf.Abs(source.a - compare.a) < precision;
        }

        public static Color32 GetColorWithCustomAlpha(this Color32 source, float alpha)
        {
            // Alpha is scaled from the 0 to 1 range and the cast truncates, so 0.5 gives 127.5 and
            // becomes 127.
            return new Color32(source.r, source.g, source.b, (byte) (alpha * 255f));
        }
        
        public static Color32 GetColorWithCustomAlpha(this Color32 source, byte alpha)
        {
            return new Color32(source.r, source.g, source.b, alpha);
        }
    }
}
