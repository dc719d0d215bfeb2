// The game as the player meets it, in the Unity player's place: starts the scene, plays one command line at a
// time (the player's touches and keys, then the frames they take) and tells what is on the screen.
// Program.cs and the tests drive this same code:
//   using var game = GameHost.Start(dataDir);  game.Execute("tap Splash/PlayButton");  game.State;  game.Show();
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using com.adjust.sdk;
using Common.Zenject.Pools.ReactiveMemoryPool.Contracts;
using Common.Component;
using ElveMex.Configuration;
using ElveMex.Scripts.Game.Components;
using ElveMex.Scripts.Levels.Entities;
using Firebase.Analytics;
using Firebase.RemoteConfig;
using TMPro;
using Transitions.Models;
using Transitions.Services;
using Transitions.Streams;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Zenject;

namespace Host
{
    public sealed class GameHost : IDisposable
    {
        // What a command lets run after the input: transitions take 0.3 to 0.5 s.
        public const float SettleSeconds = 1.5f;

        private static readonly string[] Screens = { "SplashCanvas", "InGameCanvas", "LevelMenuCanvas" };
        private readonly Dictionary<string, GameObject> objects;
        private readonly SceneContext context;
        private readonly Dictionary<LevelCategoryItemScript, IndexGameConfigurationAndUserData> rows =
            new Dictionary<LevelCategoryItemScript, IndexGameConfigurationAndUserData>();
        private bool quitCommand;

        private GameHost(SceneBuilder scene)
        {
            objects = scene.Objects;
            context = scene.Context;
            Container.Resolve<IReactiveMemoryPoolItemReinitializeStream<IndexGameConfigurationAndUserData, CategoryItemExposer>>()
                .Subscribe(item => rows[item.PooledItem.CategoryItemScript] = item.ReinitializeInfo);
        }

        public DiContainer Container => context.Container;

        public GameState State => Container.Resolve<ICurrentGameStateProperty>().CurrentGameState.Value;

        // Quit was typed or the game called Application.Quit.
        public bool Quit => quitCommand || Application.QuitRequested;

        // Sets the engine paths (ConfigPaths reads streamingAssetsPath once a process: later starts must give
        // the same), builds the scene, runs the SceneContext and plays frames until loading has ended and the
        // splash is ready (or 20 s of real time), then SettleSeconds more.
        public static GameHost Start(string persistentDataPath, string streamingAssetsPath = default)
        {
            Directory.CreateDirectory(persistentDataPath);
            Application.persistentDataPath = persistentDataPath;
            Application.streamingAssetsPath = streamingAssetsPath ?? Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
            Scheduler.DefaultSchedulers.TimeBasedOperations = new EngineTimeScheduler();
            var scene = new SceneBuilder(Application.streamingAssetsPath);
            EngineLoop.Run(scene.Build);
            var game = new GameHost(scene);
            var clock = Stopwatch.StartNew();
            while (!GameStateHelper.IsReadyState(game.State) && clock.Elapsed < TimeSpan.FromSeconds(20))
            {
                EngineLoop.Tick();
            }

            EngineLoop.TickFor(SettleSeconds);
            return game;
        }

        // The object bound under a scene Id, and one of its components.
        public GameObject Find(string id) => objects.TryGetValue(id, out var go) ? go : null;

        public T Find<T>(string id) => Find(id) is GameObject go ? go.GetComponent<T>() : default;

        // One command line; returns what the player is told ("" when nothing).
        public string Execute(string line)
        {
            var words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            var arg = words.Length > 1 ? words[1].Trim() : string.Empty;
            var number = float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out var value) ? value : (float?)null;
            var bad = $"bad argument '{arg}' for {words.FirstOrDefault()}";
            switch (words.FirstOrDefault())
            {
                case null:
                    return string.Empty;
                case "tap":
                    return Tap(arg);
                case "tap-level":
                    return int.TryParse(arg, out var n) ? TapLevel(n) : bad;
                case "hold":
                    return number.HasValue ? Hold(number.Value) : bad;
                case "drag":
                    return number.HasValue ? Drag(number.Value) : bad;
                case "key":
                    return Enum.TryParse<KeyCode>(arg, true, out var key) ? Key(key) : bad;
                case "wait":
                    EngineLoop.TickFor(number ?? 0f);
                    return number.HasValue ? string.Empty : bad;
                case "show":
                    return Show();
                case "quit":
                    quitCommand = true;
                    return string.Empty;
                default:
                    return "commands: tap <Id>, tap-level <n>, hold <seconds>, drag <pixels>, key <KeyCode>, wait <seconds>, show, quit";
            }
        }

        // Pointer down, up and click on the object bound under the Id.
        public string Tap(string id)
        {
            var go = Find(id);
            return go == null ? $"nothing is bound under '{id}'" : Tap(go, id);
        }

        // The n-th level (from 1) of the rows the level list shows, as `show` numbers them.
        public string TapLevel(int n)
        {
            var level = ShownLevels().Select(cell => cell.Script).ElementAtOrDefault(n - 1);
            return level == null ? $"no level #{n} is shown" : Tap(level.Button.gameObject, $"level #{n}");
        }

        // Press on the shape, let the frames run, release; then until the fill has ended and settled.
        public string Hold(float seconds)
        {
            var filler = Find<ShapeFillerScript>("ShapeFiller");
            if (Unreachable(filler.gameObject) is string why)
            {
                return "the shape " + why;
            }

            bool filled = false;
            Action onFilled = () => filled = true;
            filler.ShapeFilled += onFilled;
            Send(filler.gameObject, ExecuteEvents.pointerDownHandler);
            EngineLoop.TickFor(seconds);
            Send(filler.gameObject, ExecuteEvents.pointerUpHandler);
            for (var t = 0f; !filled && t < 2f * filler.AnimationDuration + 0.1f; t += 1f / 60f)
            {
                EngineLoop.Tick();
            }

            filler.ShapeFilled -= onFilled;
            EngineLoop.TickFor(SettleSeconds);
            return string.Empty;
        }

        // Mouse 0 down in the middle of the level list, moved up by pixels (screen pixels; negative: down) over
        // 20 frames, held still, released: positive pixels bring the later rows in.
        public string Drag(float pixels)
        {
            var mask = (RectTransform)Find("InfiniteRxScrollList/Mask").transform;
            if (!Find<Canvas>("LevelMenuCanvas").enabled)
            {
                return "the level list is not shown";
            }

            var start = mask.TransformPoint(mask.rect.center);
            const int steps = 20;
            for (var i = 0; i <= steps + 2; i++)
            {
                Input.SetMouse(0, true, start + Vector3.up * pixels * Math.Min(i, steps) / steps);
                EngineLoop.Tick();
            }

            Input.SetMouse(0, false, start + Vector3.up * pixels);
            EngineLoop.TickFor(SettleSeconds);
            return string.Empty;
        }

        // One key press (Escape is the phone's back button).
        public string Key(KeyCode key)
        {
            Input.PressKey(key);
            EngineLoop.TickFor(SettleSeconds);
            return string.Empty;
        }

        // The screen as text: the state, the visible canvas with its texts, toggles and buttons (the level list's
        // rows in the menu), then the open popup.
        public string Show()
        {
            var text = new StringBuilder().AppendLine("state: " + State);
            foreach (var id in Screens.Where(id => Find<Canvas>(id).enabled))
            {
                text.AppendLine("screen: " + id);
                Describe(Find(id), text);
                if (id == "LevelMenuCanvas")
                {
                    DescribeList(text);
                }
            }

            if (Find<Canvas>("Popup/Canvas").enabled)
            {
                text.AppendLine("popup:");
                Describe(Find("ContentPopup/Root"), text);
            }

            return text.ToString().TrimEnd();
        }

        // Quits as the player would (Unity saves the prefs then) and clears the engine and the SDK stand-ins, so
        // that a new Start begins afresh in the same process.
        public void Dispose()
        {
            PlayerPrefs.Save();
            EngineLoop.Run(context.Dispose);
            EngineLoop.Reset();
            Adjust.ResetStandIn();
            FirebaseAnalytics.ResetStandIn();
            FirebaseRemoteConfig.ResetStandIn();
        }

        private string Tap(GameObject go, string name)
        {
            if (Unreachable(go) is string why)
            {
                return $"{name} {why}";
            }

            Send(go, ExecuteEvents.pointerDownHandler);
            EngineLoop.Tick();
            Send(go, ExecuteEvents.pointerUpHandler);
            Send(go, ExecuteEvents.pointerClickHandler);
            EngineLoop.TickFor(SettleSeconds);
            return string.Empty;
        }

        // Why a touch cannot reach the object, as the event system would see it: not drawn (inactive, its canvas
        // or, for the shape, the game camera off, or in a faded canvas group), or covered by the open popup or the
        // in-game click interceptor. Null when it can.
        private string Unreachable(GameObject go)
        {
            var canvas = go.GetComponentsInParent<Canvas>().LastOrDefault();
            if (!go.activeInHierarchy || !(canvas != null ? canvas.enabled : Find<Camera>("GameCamera").enabled)
                || go.GetComponentsInParent<CanvasGroup>().Any(group => !group.blocksRaycasts))
            {
                return "is not shown";
            }

            var popup = Find("Popup/Canvas");
            if (popup.GetComponent<Canvas>().enabled && !go.transform.IsChildOf(popup.transform))
            {
                return "is behind the popup";
            }

            return Find("ClickInterceptor").activeInHierarchy && !go.transform.IsChildOf(popup.transform) ? "is covered by the hint" : null;
        }

        private static void Send<T>(GameObject go, ExecuteEvents.EventFunction<T> function) where T : class, IEventSystemHandler
        {
            var position = (Vector2)go.transform.position;
            EngineLoop.Run(() => ExecuteEvents.Execute(go, new PointerEventData { position = position, pressPosition = position }, function));
        }

        // Texts, pictures, toggles and buttons shown under go (active, in a canvas group that is not faded out).
        private static void Describe(GameObject go, StringBuilder text)
        {
            var buttons = new List<string>();
            Walk(go.transform, text, buttons);
            if (buttons.Count > 0)
            {
                text.AppendLine("  buttons: " + string.Join(", ", buttons));
            }
        }

        private static void Walk(Transform t, StringBuilder text, List<string> buttons)
        {
            var go = t.gameObject;
            if (!go.activeInHierarchy || go.GetComponent<CanvasGroup>()?.alpha == 0f || go.GetComponent<LevelCategoryItemScript>() != null)
            {
                return;
            }

            var label = go.GetComponent<TextMeshProUGUI>();
            var shownLabel = label != null && label.isActiveAndEnabled && !string.IsNullOrEmpty(label.text) ? label.text : null;
            var toggle = go.GetComponent<ToggleButtonScript>();
            var button = go.GetComponent<Button>();
            if (toggle != null)
            {
                text.AppendLine($"  {go.name}: {(toggle.ToggleValue.Value ? "on" : "off")}");
                return;
            }

            if (button != null)
            {
                if (button.isActiveAndEnabled && button.IsInteractable())
                {
                    buttons.Add(shownLabel == null ? go.name : $"{go.name} \"{shownLabel}\"");
                }
            }
            else if (shownLabel != null)
            {
                text.AppendLine($"  {go.name}: \"{shownLabel}\"");
            }
            else if (go.GetComponent<Image>() is Image image && image.isActiveAndEnabled && (image.sprite?.name ?? image.material.mainTexture?.name) is string picture)
            {
                text.AppendLine($"  {go.name}: [{picture}]");
            }

            for (var i = 0; i < t.childCount; i++)
            {
                Walk(t.GetChild(i), text, buttons);
            }
        }

        // The rows in view, top to bottom: category headers, and levels numbered as tap-level takes them.
        private void DescribeList(StringBuilder text)
        {
            var config = Container.Resolve<LevelImageConfig>();
            var n = 0;
            var cells = ShownLevels().ToList();
            text.AppendLine("  list:");
            foreach (var row in ShownRows())
            {
                var item = row.Script;
                if (item.CategoryRoot.activeSelf)
                {
                    var count = item.StarCount.gameObject.activeSelf
                        ? item.StarCount.text + (item.StarImage.activeSelf ? " stars" : " cups")
                        : "completed";
                    text.AppendLine($"    \"{item.Name.text}\" {count}, {item.SubText.text}");
                    continue;
                }

                var shown = cells.Where(cell => cell.Row == item)
                    .Select(cell => $"#{++n} level {cell.Id}: {Drawn(cell.Script, config)}");
                text.AppendLine("    " + string.Join(" | ", shown));
            }
        }

        private static string Drawn(LevelItemScript level, LevelImageConfig config)
        {
            if (level.CupImage.enabled)
            {
                return "perfect";
            }

            var stars = new[] { level.Star1Image, level.Star2Image, level.Star3Image }.Count(star => star.enabled);
            if (stars > 0)
            {
                return stars == 1 ? "1 star" : stars + " stars";
            }

            if (!level.IsCurrentLevelImage.enabled)
            {
                return "locked";
            }

            return level.LevelImage.material == config.CurrentLevelMaterial ? "current" : "started";
        }

        private IEnumerable<(LevelCategoryItemScript Script, RectTransform Rect)> ShownRows()
        {
            var mask = (RectTransform)Find("InfiniteRxScrollList/Mask").transform;
            float maskTop = mask.TransformPoint(mask.rect.max).y, maskBottom = mask.TransformPoint(mask.rect.min).y;
            return Find<RectTransform>("InfiniteRxScrollList/Container").GetComponentsInChildren<LevelCategoryItemScript>()
                .Select(item => (Script: item, Rect: item.RectTransform))
                .Where(row => row.Rect.TransformPoint(row.Rect.rect.min).y < maskTop - 1f && row.Rect.TransformPoint(row.Rect.rect.max).y > maskBottom + 1f)
                .OrderByDescending(row => row.Rect.position.y);
        }

        private IEnumerable<(LevelCategoryItemScript Row, LevelItemScript Script, string Id)> ShownLevels()
        {
            foreach (var (row, _) in ShownRows())
            {
                var levels = rows.TryGetValue(row, out var info) && info.Index >= 0 && info.Index < info.Configurations.Count
                    ? info.Configurations[info.Index].Levels.GetValueOrElseGet(() => null)
                    : null;
                for (var i = 0; i < row.Levels.Count; i++)
                {
                    if (row.Levels[i].LevelRoot.activeSelf)
                    {
                        yield return (row, row.Levels[i], levels != null && i < levels.Count ? levels[i].Id : "?");
                    }
                }
            }
        }
    }

    // UniRx's Delay compares due times with its scheduler's Now, the wall clock in Unity, where frames keep pace
    // with it. Here frames run faster than real time, so the default time-based scheduler is the main thread's
    // with the engine's clock as its Now.
    internal sealed class EngineTimeScheduler : IScheduler
    {
        private static readonly DateTimeOffset Epoch = new DateTimeOffset(2000, 1, 1, 0, 0, 0, TimeSpan.Zero);

        public DateTimeOffset Now => Epoch.AddSeconds(Time.timeAsDouble);

        public IDisposable Schedule(Action action) => Scheduler.MainThread.Schedule(action);

        public IDisposable Schedule(TimeSpan dueTime, Action action) => Scheduler.MainThread.Schedule(dueTime, action);
    }
}
