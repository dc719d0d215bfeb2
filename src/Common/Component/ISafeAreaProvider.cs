/*
 * Describes the screen's safe-area rectangle, a ratio and the banner height for use by layout
 * code.
 */
using UnityEngine;

namespace Common.Component
{
    public interface ISafeAreaProvider
    {
        float Ratio { get; }
        Rect SafeArea { get; }
        int BannerHeight { get; }
    }
}
