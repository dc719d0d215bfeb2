/*
 * Builds scene components by hand on new GameObjects, sets their serialized fields by reflection
 * and moves time forward with EngineLoop, then checks meshes, colours, transforms, particle state,
 * audio one-shots and config lookups. The helpers share the work: With writes fields by name, Ui
 * makes a RectTransform object with a given size and pivot, Bounds measures a set of vertices, and
 * Config builds a string config from key-value pairs. Each test builds its own objects, and the
 * loop is reset before and after each test so ticks and queued work do not carry over.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Common.Component;
using Common.Configuration.ScriptableObjects;
using Common.Framerate;
using PELNOVAN.SynchronizedTasks;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    // The scene components the game's scene does not place, each through the engine stand-in.
    public class SceneComponentsTests : IDisposable
    {
        /// <summary>
        /// Pure primaries, so colours read back from vertices compare exactly once converted to
        /// Color32.
        /// </summary>
        private static readonly Color Red = new Color(1f, 0f, 0f), Blue = new Color(0f, 0f, 1f), Green = new Color(0f, 1f, 0f);

        public SceneComponentsTests()
        {
            TestPaths.Apply();
            EngineLoop.Reset();
        }

        public void Dispose() => EngineLoop.Reset();

        // Serialized fields, as the scene or asset would set them.
        private static T With<T>(T target, params (string Name, object Value)[] fields)
        {
            foreach (var (name, value) in fields)
            {
                // The lookup uses the runtime type with public and non-public instance flags, so
                // private fields declared only in a base class are not found. A missing name
                // yields null, and SetValue then throws NullReferenceException, which fails the
                // test during setup.
                target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
            }

            return target;
        }

        private static T Ui<T>(string name, Vector2 size, Vector2 pivot, Transform parent = null) where T : Component
        {
            // Adding RectTransform at creation makes go.transform a RectTransform, so the cast
            // below holds.
            var go = new GameObject(name, typeof(RectTransform));
            var rt = (RectTransform)go.transform;
            // With worldPositionStays set to false, the local size and pivot apply as given; a
            // null parent leaves the object at the root.
            rt.SetParent(parent, false);
            rt.sizeDelta = size;
            rt.pivot = pivot;
            return go.AddComponent<T>();
        }

        /// <summary>
        /// Takes the smallest and largest x and y over the positions; for corners (20, -90) and
        /// (180, -10) it gives Rect(20, -90, 160, 80). Empty input throws from Min.
        /// </summary>
        private static Rect Bounds(IEnumerable<UIVertex> vertices)
        {
            var p = vertices.Select(v => v.position).ToList();
            float x = p.Min(v => v.x), y = p.Min(v => v.y);
            return new Rect(x, y, p.Max(v => v.x) - x, p.Max(v => v.y) - y);
        }

        private static CommonConfigScriptableObject Config(params (string Key, string Value)[] entries)
        {
            // Each entry becomes a key with only its stringValue set.
            var config = With(new CommonConfigScriptableObject(), ("unionParameters", entries
                .Select(e => new CommonConfigScriptableObject.KeyValueValueUnion { key = e.Key, value = new CommonConfigScriptableObject.ValueUnion { stringValue = e.Value } })
                .ToList()));
            // The object is created with new rather than enabled by the engine, so OnEnable is
            // called by hand before any lookup.
            config.OnEnable();
            return config;
        }

        [Fact]
        public void ToggleSwitchAnimatesColoursAndKnobToTheNewState()
        {
            var root = new GameObject("Toggle", typeof(RectTransform));
            // The root stays inactive while its fields are filled, so the script's activation code
            // runs only once every field holds a value.
            root.SetActive(false);
            var main = (RectTransform)root.transform;
            main.sizeDelta = new Vector2(160f, 80f);
            var knob = Ui<PolygonRoundCorner>("Knob", new Vector2(40f, 40f), new Vector2(0.5f, 0.5f), main);
            var background = root.AddComponent<PolygonRoundCorner>();
            var source = root.AddComponent<AudioSource>();
            var toggle = With(root.AddComponent<ToggleButtonScript>(),
                ("onButtonColor", Color.white), ("offButtonColor", Color.black), ("onBackgroundColor", Green), ("offBackgroundColor", Red),
                ("backgroundImage", background), ("buttonImage", knob), ("buttonTransform", knob.rectTransform),
                ("mainButton", root.AddComponent<Button>()), ("mainTransform", main),
                ("switchClip", AudioClip.Create("switch", 4410, 1, 44100, false)), ("audioSource", source));
            root.SetActive(true);

            // The click goes through the event system to the Button, turns the toggle on and plays
            // the switch clip once.
            ExecuteEvents.Execute(root, new PointerEventData(), ExecuteEvents.pointerClickHandler);
            Assert.True(toggle.ToggleValue.Value);
            Assert.Equal(1, source.OneShotCount);
            // Part way through the animation, the knob must be between its start and its end.
            EngineLoop.TickFor(0.25f);
            Assert.InRange(knob.rectTransform.anchoredPosition.x, 5f, 55f);
            // By 0.6 s the animation has ended. The knob rests at 60, which is half the 160 width
            // minus half the 40 knob. The vertex colour check shows the mesh was rebuilt with the
            // new colour.
            EngineLoop.TickFor(0.35f);
            Assert.Equal(Green, background.color);
            Assert.Equal(Color.white, knob.color);
            Assert.Equal((Color32)Color.white, knob.mesh.vertices[0].color);
            Assert.Equal(60f, knob.rectTransform.anchoredPosition.x);

            // SetNewStatus runs the same animation back, ending at -60 with the off colours.
            toggle.SetNewStatus(false);
            EngineLoop.TickFor(0.6f);
            Assert.False(toggle.ToggleValue.Value);
            Assert.Equal(Red, background.color);
            Assert.Equal(Color.black, knob.color);
            Assert.Equal(-60f, knob.rectTransform.anchoredPosition.x);
        }

        [Fact]
        public void RoundCornerMeshIsARoundedRectOverTheRectWithItsGradient()
        {
            // With a zero pivot, the rect spans (0, 0) to (200, 100).
            var shape = Ui<PolygonRoundCorner>("Fill", new Vector2(200f, 100f), Vector2.zero);
            shape.SetColors(Red, Blue);
            var v = shape.mesh.vertices;

            // The mesh is a fan: the centre plus 32 rim vertices, and 96 indices make 32
            // triangles, one for each rim vertex.
            Assert.Equal(33, v.Count);
            Assert.Equal(96, shape.mesh.indices.Count);
            // Vertex 0 is the centre of the rect.
            Assert.Equal(new Vector3(100f, 50f, 0f), v[0].position);
            Assert.Equal(new Rect(0f, 0f, 200f, 100f), Bounds(v));
            // Each rim vertex lies on the quarter circle (radius 0.5 * 50) of its corner.
            foreach (var p in v.Skip(1).Select(x => x.position))
            {
                // The corner centre is picked from the point's quadrant: left of 100 gives x 25
                // and otherwise 175; below 50 gives y 25 and otherwise 75.
                var corner = new Vector3(p.x < 100f ? 25f : 175f, p.y < 50f ? 25f : 75f, 0f);
                Assert.Equal(25f, Vector3.Distance(p, corner), 3);
            }

            // With SetColors(Red, Blue), vertices on the top edge get the first colour and
            // vertices on the bottom edge get the second.
            Assert.All(v.Where(x => x.position.y == 100f), x => Assert.Equal((Color32)Red, x.color));
            Assert.All(v.Where(x => x.position.y == 0f), x => Assert.Equal((Color32)Blue, x.color));

            // After SetUniColor, the vertices carry the component's color, Green, rather than the
            // value passed to the call.
            shape.color = Green;
            shape.SetUniColor(Color.white);
            Assert.All(shape.mesh.vertices, x => Assert.Equal((Color32)Green, x.color));
        }

        [Fact]
        public void RoundCornerShadowFadesFromTheShrunkRectToTheFullRect()
        {
            // A pivot of (0, 1) puts the top-left corner at the origin, so the rect spans y -100
            // to 0.
            var shadow = Ui<PolygonRoundCornerShadow>("Shadow", new Vector2(200f, 100f), new Vector2(0f, 1f));
            shadow.SizeShadow = 0.2f;
            shadow.color = new Color(0f, 0f, 0f, 0.6f);
            var v = shadow.mesh.vertices;

            Assert.Equal(64, v.Count);
            Assert.Equal(192, shadow.mesh.indices.Count);
            // The inner ring is shrunk about the centre to 80% of each side, 200 to 160 and 100 to
            // 80, and the outer ring is the full rect.
            Assert.Equal(new Rect(20f, -90f, 160f, 80f), Bounds(v.Take(32)));
            Assert.Equal(new Rect(0f, -100f, 200f, 100f), Bounds(v.Skip(32)));
            // The inner ring has the colour's alpha, 0.6 × 255 = 153, and the outer ring has alpha
            // 0, which makes the fade.
            Assert.All(v.Take(32), x => Assert.Equal(new Color32(0, 0, 0, 153), x.color));
            Assert.All(v.Skip(32), x => Assert.Equal(new Color32(0, 0, 0, 0), x.color));
        }

        [Fact]
        public void AnimableQuadMovesEachCornerOfTheRectByItsOffset()
        {
            // A centred pivot puts the rect at x -100 to 100 and y -50 to 50.
            var quad = Ui<PolygonAnimableQuad>("Quad", new Vector2(200f, 100f), new Vector2(0.5f, 0.5f));
            quad.topLeft = new Vector3(10f, 0f, 0f);
            quad.bottomRight = new Vector3(0f, 5f, 0f);
            quad.color = Blue;

            // The vertices run top-left, top-right, bottom-right, bottom-left. The topLeft offset
            // moves x from -100 to -90, and the bottomRight offset moves y from -50 to -45; the
            // other corners stay put.
            Assert.Equal(new[] { new Vector3(-90f, 50f, 0f), new Vector3(100f, 50f, 0f), new Vector3(100f, -45f, 0f), new Vector3(-100f, -50f, 0f) },
                quad.mesh.vertices.Select(x => x.position));
            Assert.All(quad.mesh.vertices, x => Assert.Equal((Color32)Blue, x.color));
            // Two triangles, 0-1-2 and 0-2-3, cover the quad.
            Assert.Equal(new[] { 0, 1, 2, 0, 2, 3 }, quad.mesh.indices);
        }

        [Fact]
        public void AutoDestructShurikenRemovesTheEffectOnceItsParticlesAreDone()
        {
            // Not looping, lasting 1 s, with 0.5 s particles, so the last particles die at about
            // 1.5 s.
            GameObject Burst(bool onlyDeactivate)
            {
                var go = new GameObject("Burst");
                go.AddComponent<CFX_AutoDestructShuriken>().OnlyDeactivate = onlyDeactivate;
                var ps = go.GetComponent<ParticleSystem>();
                ps.loop = false;
                ps.duration = 1f;
                ps.startLifetime = 0.5f;
                return go;
            }

            var destroyed = Burst(false);
            var deactivated = Burst(true);
            // At 1.2 s particles are still alive, so both objects are still present and active.
            EngineLoop.TickFor(1.2f);
            Assert.True(destroyed != null && deactivated.activeSelf);
            EngineLoop.TickFor(1f);
            // The engine's == treats a destroyed object as null, so this checks the destruction.
            Assert.True(destroyed == null);
            Assert.True(deactivated != null && !deactivated.activeSelf);
        }

        [Fact]
        public void AutoStopLoopedEffectStopsTheParticlesAndTheDemoTranslateAfterItsDuration()
        {
            var go = new GameObject("Loop");
            // Kept inactive while effectDuration and speed are set, so the start logic sees both
            // values.
            go.SetActive(false);
            go.AddComponent<CFX_AutoStopLoopedEffect>().effectDuration = 1f;
            var move = go.AddComponent<CFX_Demo_Translate>();
            move.speed = 10f;
            go.SetActive(true);
            var ps = go.GetComponent<ParticleSystem>();

            EngineLoop.TickFor(0.5f);
            Assert.True(ps.isPlaying && move.enabled);
            // Speed 10 along z for 0.5 s gives 5.
            Assert.Equal(5f, go.transform.position.z, 1);
            EngineLoop.TickFor(1f);
            // After 1.5 s, past the 1 s duration, both have stopped, and the object rests at 10
            // because it moved only during that one second.
            Assert.False(ps.isPlaying || move.enabled);
            Assert.Equal(10f, go.transform.position.z, 0);
        }

        [Fact]
        public void AutoRotateAndDemoMoversMoveTheirObjects()
        {
            var spin = new GameObject("Spin").AddComponent<CFX_AutoRotate>();
            spin.rotation = new Vector3(0f, 90f, 0f);
            var dir = new GameObject("Dir").AddComponent<CFX_Demo_RandomDir>();
            dir.min = new Vector3(0f, 10f, 0f);
            dir.max = new Vector3(0f, 20f, 0f);
            var drift = new GameObject("Drift").AddComponent<CFX_Demo_RandomDirectionTranslate>();
            drift.speed = 10f;
            drift.baseDir = Vector3.right;
            var orbit = new GameObject("Camera").AddComponent<CFX_Demo_RotateCamera>();
            orbit.rotationCenter = new GameObject("Center").transform;
            orbit.speed = 90f;
            orbit.transform.position = new Vector3(10f, 0f, 0f);

            EngineLoop.TickFor(1f);
            // 90 degrees a second about y for one second gives 90.
            Assert.Equal(90f, spin.transform.eulerAngles.y, 1);
            // The chosen y angle lies between min and max, and x and z stay at 0.
            Assert.InRange(dir.transform.eulerAngles.y, 10f, 20f);
            Assert.Equal(Vector3.zero, new Vector3(dir.transform.eulerAngles.x, 0f, dir.transform.eulerAngles.z));
            // Speed 10 along baseDir for one second gives x of 10.
            Assert.Equal(10f, drift.transform.position.x, 1);
            Assert.InRange(drift.transform.position.z, 0f, 10.1f);
            // The camera starts at (10, 0, 0) and turns about the origin at 90 degrees a second,
            // so after one second a quarter turn puts it near (0, 0, -10).
            Assert.InRange(Vector3.Distance(new Vector3(0f, 0f, -10f), orbit.transform.position), 0f, 0.1f);
        }

        [Fact]
        public void FpsScriptsAskForSixtyFramesASecondAtStart()
        {
            var go = new GameObject("Fps");
            go.AddComponent<FpsScript>();
            EngineLoop.Tick();
            Assert.Equal(60, Application.targetFrameRate);
            // Reset between the two checks, so the second check shows that SixtyFpsScript sets the
            // rate itself.
            Application.targetFrameRate = -1;
            go.AddComponent<SixtyFpsScript>();
            EngineLoop.Tick();
            Assert.Equal(60, Application.targetFrameRate);
        }

        [Fact]
        public void MultiTouchScriptAppliesItsSettingAtStart()
        {
            new GameObject("Touch").AddComponent<MultiTouchScript>().MultiTouchEnabled = false;
            // The setting is applied at Start, which runs on the first tick after AddComponent.
            EngineLoop.Tick();
            Assert.False(Input.multiTouchEnabled);
        }

        [Fact]
        public void WorkAroundsFollowTheRootCanvasBeingTurnedOffAndOn()
        {
            var canvas = Ui<Canvas>("Canvas", Vector2.zero, Vector2.zero);
            var layout = Ui<VerticalLayoutGroup>("List", Vector2.zero, Vector2.zero, canvas.transform);
            layout.gameObject.AddComponent<LayoutWorkAround>();
            var mask = Ui<RectMask2DWorkAround>("Mask", Vector2.zero, Vector2.zero, layout.transform).GetComponent<RectMask2D>();

            canvas.enabled = false;
            // Right after the canvas is turned off, neither component has followed yet; they
            // follow on the next tick.
            Assert.True(layout.enabled && mask.enabled);
            EngineLoop.Tick();
            Assert.False(layout.enabled || mask.enabled);
            canvas.enabled = true;
            // Turning the canvas back on restores both at once, with no tick.
            Assert.True(layout.enabled && mask.enabled);
        }

        [Fact]
        public void WaitAllFiresOnFinishedWhenEverySynchronizedActionHasFinished()
        {
            var go = new GameObject("Tasks");
            var log = new List<string>();
            SynchronizedActionScript Action(string name)
            {
                var started = new UnityEvent();
                started.AddListener(() => log.Add(name));
                // Each action logs its name when its OnInvoke fires.
                return With(go.AddComponent<SynchronizedActionScript>(), ("OnInvoke", started));
            }

            var a = Action("a");
            var b = Action("b");
            var evt = new UnityEventInitAndFinish();
            evt.AddListener(a.Invoke);
            evt.AddListener(b.Invoke);
            var finished = new UnityEvent();
            finished.AddListener(() => log.Add("done"));
            // WaitAll invokes evt, which starts both actions in listener order, and OnFinished
            // fires only after every action has finished.
            With(go.AddComponent<WaitAllExtentionScript>(), ("evt", evt), ("OnFinished", finished)).WaitAll();

            Assert.Equal(new[] { "a", "b" }, log);
            b.Finish();
            // Finishing b alone is not enough, and the order in which the actions finish does not
            // matter.
            Assert.Equal(new[] { "a", "b" }, log);
            a.Finish();
            Assert.Equal(new[] { "a", "b", "done" }, log);
        }

        [Fact]
        public void PlayAudioScriptPlaysEachOfItsTenClips()
        {
            var go = new GameObject("Audio");
            var source = go.AddComponent<AudioSource>();
            var clips = Enumerable.Range(1, 10).Select(i => AudioClip.Create("clip" + i, 4410, 1, 44100, false)).ToArray();
            var script = With(go.AddComponent<PlayAudioScript>(), ("audioSource", source), ("AudioClips", clips));

            for (var i = 1; i <= 10; i++)
            {
                // PlaySound1 to PlaySound10 are called by name, and each one must play clip i - 1
                // as a one-shot.
                typeof(PlayAudioScript).GetMethod("PlaySound" + i).Invoke(script, null);
                Assert.Same(clips[i - 1], source.LastOneShot);
            }

            Assert.Equal(10, source.OneShotCount);
        }

        [Fact]
        public void CommonConfigExpandsKeysInsideStrings()
        {
            // A {name} inside a value is replaced by that key's value, and this nests: url expands
            // api, which expands host and version.
            var config = Config(("host", "example.org"), ("version", "2"), ("api", "https://{host}/v{version}"), ("url", "{api}/levels"));

            Assert.Equal("https://example.org/v2/levels", config.GetString("url"));
            // The expansion happens at read time, so changing host changes url.
            config.SetString("host", "test.net");
            Assert.Equal("https://test.net/v2/levels", config.GetString("url"));
        }

        [Fact]
        public void UnionConfigAnswersFromTheFirstSubConfigThatHasTheKey()
        {
            var first = Config(("key", "first"));
            var second = Config(("key", "second"), ("only", "second"));
            var union = With(new UnionConfigScriptableObject(), ("subconfigs", new AbstractConfigScriptableObject[] { first, second }));

            // A key found in several sub-configs comes from the first; a key found only later
            // falls through; a key in none throws KeyNotFoundException.
            Assert.Equal("first", union.GetString("key"));
            Assert.Equal("second", union.GetString("only"));
            Assert.False(union.HasKey("none"));
            Assert.Throws<KeyNotFoundException>(() => union.GetString("none"));
        }

        [Fact]
        public void SwitchConfigAnswersFromTheSubConfigOfTheAppsBundleId()
        {
            var other = new BundleIdToAbstractConfig { bundleID = "com.other.app", config = Config(("key", "other")) };
            var mine = new BundleIdToAbstractConfig { bundleID = Application.identifier, config = Config(("key", "mine")) };
            var config = new SwitchBetweenConfigScriptableObject { CurrentbundleId = Application.identifier, Subconfigs = new[] { other, mine } };
            // Called after both fields are set; the lookup then answers from the sub-config whose
            // bundleID matches the app's identifier.
            config.OnEnable();

            Assert.Equal("mine", config.GetString("key"));
        }
    }
}
