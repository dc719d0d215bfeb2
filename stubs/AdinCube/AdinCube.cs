// Stand-in for the AdinCube SDK (an ad service): app keys, user consent, interstitial, rewarded and banner ads.
// Ads load and play over engine time, run by a hidden MonoBehaviour (made on first use): Rewarded.Fetch and
// Interstitial.Init load an ad in LoadDelay seconds (OnAdFetched / OnAdCached); Show raises OnAdShown on the
// next frame, then after ShowDuration seconds OnAdCompleted (rewarded) and OnAdHidden, and the ad is used up;
// Banner.Show raises OnAdLoaded and OnAdShown on the next frame and the banner is BannerHeight high while shown.
// Every call and every event is printed as "[AdinCube] ...". All state lives on the hidden object, so
// EngineLoop.Reset (which destroys it) starts the SDK afresh.
// Stand-in-only, for tests and the host: readable state (AndroidAppKey, IOSAppKey, UserConsent.State,
// Rewarded/Interstitial.IsShowing, Banner.IsShown) and the switch Rewarded.NextShowOutcome: the next rewarded
// Show ends as Completed (default), Skipped (hidden without completion) or Error (OnError, nothing shown);
// it goes back to Completed after each Show.
using System.Collections.Generic;
using UnityEngine;

public static class AdinCube
{
    public enum ShowOutcome
    {
        Completed,
        Skipped,
        Error
    }

    public enum ConsentState
    {
        Unknown,
        Accepted,
        Declined,
        Asked
    }

    public const float LoadDelay = 0.5f;
    // A short video: long enough for the game's own debug keys (H, E) to end it early from the host.
    public const float ShowDuration = 5f;
    public const int BannerHeight = 150;
    private const string NetworkName = "StandInNetwork";

    private static AdinCubeDriver driver;

    private static AdinCubeDriver Sdk
    {
        get
        {
            if (driver == null)
            {
                var go = new GameObject("[AdinCube]");
                UnityEngine.Object.DontDestroyOnLoad(go);
                driver = go.AddComponent<AdinCubeDriver>();
            }
            return driver;
        }
    }

    public static string AndroidAppKey => Sdk.AndroidKey;

    public static string IOSAppKey => Sdk.IosKey;

    public static void SetAndroidAppKey(string key)
    {
        Print($"SetAndroidAppKey {key}");
        Sdk.AndroidKey = key;
    }

    public static void SetIOSAppKey(string key)
    {
        Print($"SetIOSAppKey {key}");
        Sdk.IosKey = key;
    }

    public static void NativeLog(string message) => Print($"NativeLog {message}");

    public static void NativeToast(string message) => Print($"NativeToast {message}");

    private static void Print(string line) => Console.WriteLine("[AdinCube] " + line);

    public static class UserConsent
    {
        public static ConsentState State => Sdk.Consent;

        public static void SetAccepted() => Set(ConsentState.Accepted, "SetAccepted");

        public static void SetDeclined() => Set(ConsentState.Declined, "SetDeclined");

        public static void Ask() => Set(ConsentState.Asked, "Ask");

        private static void Set(ConsentState state, string call)
        {
            Print("UserConsent." + call);
            Sdk.Consent = state;
        }
    }

    public static class Interstitial
    {
        public static bool IsShowing => Sdk.InterstitialAd.Showing;

        public static void Init()
        {
            Print("Interstitial.Init");
            Sdk.Load(Sdk.InterstitialAd, "Interstitial.OnAdCached", AdinCubeInterstitialEventManager.RaiseCached);
        }

        public static bool IsReady() => Sdk.InterstitialAd.Ready;

        public static void Show()
        {
            Print("Interstitial.Show");
            Sdk.Show(Sdk.InterstitialAd, "Interstitial", ShowOutcome.Completed,
                AdinCubeInterstitialEventManager.RaiseShown, null,
                AdinCubeInterstitialEventManager.RaiseHidden, AdinCubeInterstitialEventManager.RaiseError);
        }

        public static string GetLastDisplayedNetwork() => Sdk.InterstitialAd.LastNetwork;
    }

    public static class Rewarded
    {
        public static ShowOutcome NextShowOutcome
        {
            get => Sdk.NextRewardedOutcome;
            set => Sdk.NextRewardedOutcome = value;
        }

        public static bool IsShowing => Sdk.RewardedAd.Showing;

        public static bool IsReady() => Sdk.RewardedAd.Ready;

        public static void Fetch()
        {
            Print("Rewarded.Fetch");
            Sdk.Load(Sdk.RewardedAd, "Rewarded.OnAdFetched", AdinCubeRewardedEventManager.RaiseFetched);
        }

        public static void Show()
        {
            Print("Rewarded.Show");
            var outcome = Sdk.NextRewardedOutcome;
            Sdk.NextRewardedOutcome = ShowOutcome.Completed;
            Sdk.Show(Sdk.RewardedAd, "Rewarded", outcome,
                AdinCubeRewardedEventManager.RaiseShown, AdinCubeRewardedEventManager.RaiseCompleted,
                AdinCubeRewardedEventManager.RaiseHidden, AdinCubeRewardedEventManager.RaiseError);
        }

        public static string GetLastDisplayedNetwork() => Sdk.RewardedAd.LastNetwork;
    }

    public static class Banner
    {
        public static bool IsShown => Sdk.BannerShown;

        public static void Show()
        {
            Print("Banner.Show");
            if (Sdk.BannerShown)
            {
                return;
            }
            Sdk.BannerShown = true;
            Sdk.BannerNetwork = NetworkName;
            Sdk.Later(0f, "Banner.OnAdLoaded", () => Sdk.BannerShown, AdinCubeBannerEventManager.RaiseLoaded);
            Sdk.Later(0f, "Banner.OnAdShown", () => Sdk.BannerShown, AdinCubeBannerEventManager.RaiseShown);
        }

        public static void Hide()
        {
            Print("Banner.Hide");
            Sdk.BannerShown = false;
        }

        public static string GetNetwork() => Sdk.BannerNetwork;

        public static int GetHeight() => Sdk.BannerShown ? BannerHeight : 0;
    }

    // One interstitial or rewarded ad slot.
    internal sealed class AdSlot
    {
        public bool Loading;
        public bool Ready;
        public bool Showing;
        public string LastNetwork = string.Empty;
    }

    // The SDK's native side: its state and the events it will raise, in engine time.
    internal sealed class AdinCubeDriver : MonoBehaviour
    {
        private sealed class Pending
        {
            public int Frame;
            public float Due;
            public string Name;
            public Func<bool> StillValid;
            public Action Run;
        }

        private readonly List<Pending> pending = new List<Pending>();

        public string AndroidKey;
        public string IosKey;
        public ConsentState Consent;
        public readonly AdSlot InterstitialAd = new AdSlot();
        public readonly AdSlot RewardedAd = new AdSlot();
        public ShowOutcome NextRewardedOutcome;
        public bool BannerShown;
        public string BannerNetwork = string.Empty;

        // Runs on a later frame, no sooner than delay seconds from now.
        public void Later(float delay, string name, Func<bool> stillValid, Action run)
        {
            pending.Add(new Pending { Frame = Time.frameCount, Due = Time.time + delay, Name = name, StillValid = stillValid, Run = run });
        }

        public void Load(AdSlot slot, string loadedEvent, Action raiseLoaded)
        {
            if (slot.Loading || slot.Ready || slot.Showing)
            {
                return;
            }
            slot.Loading = true;
            Later(LoadDelay, loadedEvent, null, () =>
            {
                slot.Loading = false;
                slot.Ready = true;
                raiseLoaded();
            });
        }

        public void Show(AdSlot slot, string kind, ShowOutcome outcome, Action shown, Action completed, Action hidden, Action<string> error)
        {
            if (!slot.Ready || slot.Showing)
            {
                Later(0f, kind + ".OnError", null, () => error("No ad ready"));
                return;
            }
            slot.Ready = false;
            if (outcome == ShowOutcome.Error)
            {
                Later(0f, kind + ".OnError", null, () => error("Display failed"));
                return;
            }
            slot.Showing = true;
            slot.LastNetwork = NetworkName;
            Later(0f, kind + ".OnAdShown", null, shown);
            if (outcome == ShowOutcome.Completed && completed != null)
            {
                Later(ShowDuration, kind + ".OnAdCompleted", null, completed);
            }
            Later(ShowDuration, kind + ".OnAdHidden", null, () =>
            {
                slot.Showing = false;
                hidden();
            });
        }

        private void Update()
        {
            var due = pending.FindAll(p => p.Frame < Time.frameCount && p.Due <= Time.time);
            pending.RemoveAll(due.Contains);
            foreach (var p in due)
            {
                if (p.StillValid == null || p.StillValid())
                {
                    Print("-> " + p.Name);
                    p.Run();
                }
            }
        }
    }
}
