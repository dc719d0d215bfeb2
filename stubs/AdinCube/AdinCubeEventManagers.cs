// Stand-in for the AdinCube SDK (an ad service): the event managers through which the SDK reports its ads.
// AdinCube raises these events from its hidden object, on the engine's frames. Nothing clicks an ad here.
public static class AdinCubeBannerEventManager
{
    public delegate void OnAdClickedDelegate();

    public delegate void OnAdLoadedDelegate();

    public delegate void OnAdShownDelegate();

    public delegate void OnErrorDelegate(string error);

    public static event OnAdClickedDelegate OnAdClicked;

    public static event OnAdLoadedDelegate OnAdLoaded;

    public static event OnAdShownDelegate OnAdShown;

    /// <summary>
    /// Nothing in this stub raises OnError, so banners never fail here; the real SDK reports banner
    /// errors through this event.
    /// </summary>
    public static event OnErrorDelegate OnError;

    internal static void RaiseLoaded() => OnAdLoaded?.Invoke();

    internal static void RaiseShown() => OnAdShown?.Invoke();
}

public static class AdinCubeInterstitialEventManager
{
    public delegate void OnAdCachedDelegate();

    public delegate void OnAdClickedDelegate();

    public delegate void OnAdHiddenDelegate();

    public delegate void OnAdShownDelegate();

    public delegate void OnErrorDelegate(string error);

    public static event OnAdCachedDelegate OnAdCached;

    public static event OnAdClickedDelegate OnAdClicked;

    public static event OnAdHiddenDelegate OnAdHidden;

    public static event OnAdShownDelegate OnAdShown;

    public static event OnErrorDelegate OnError;

    internal static void RaiseCached() => OnAdCached?.Invoke();

    internal static void RaiseHidden() => OnAdHidden?.Invoke();

    internal static void RaiseShown() => OnAdShown?.Invoke();

    internal static void RaiseError(string error) => OnError?.Invoke(error);
}

public static class AdinCubeRewardedEventManager
{
    public delegate void OnAdClickedDelegate();

    public delegate void OnAdCompletedDelegate();

    public delegate void OnAdFetchedDelegate();

    public delegate void OnAdHiddenDelegate();

    public delegate void OnAdShownDelegate();

    public delegate void OnErrorDelegate(string error);

    public delegate void OnFetchErrorDelegate(string error);

    public static event OnAdClickedDelegate OnAdClicked;

    public static event OnAdCompletedDelegate OnAdCompleted;

    public static event OnAdFetchedDelegate OnAdFetched;

    public static event OnAdHiddenDelegate OnAdHidden;

    public static event OnAdShownDelegate OnAdShown;

    public static event OnErrorDelegate OnError;

    /// <summary>
    /// Likewise nothing raises OnFetchError, so a fetch never fails here; the real SDK reports
    /// failed fetches through it.
    /// </summary>
    public static event OnFetchErrorDelegate OnFetchError;

    internal static void RaiseCompleted() => OnAdCompleted?.Invoke();

    internal static void RaiseFetched() => OnAdFetched?.Invoke();

    internal static void RaiseHidden() => OnAdHidden?.Invoke();

    internal static void RaiseShown() => OnAdShown?.Invoke();

    internal static void RaiseError(string error) => OnError?.Invoke(error);
}
