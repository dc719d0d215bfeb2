// Stand-in for UnityEngine (the Unity engine): Input, whose keys and mouse the host sets between frames.
// A press or release set before a Tick shows as GetKeyDown/GetKeyUp (GetMouseButtonDown/Up) during that frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        private static readonly HashSet<KeyCode> HeldKeys = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> PendingKeyDown = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> PendingKeyUp = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> FrameKeyDown = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> FrameKeyUp = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> ReleaseAfterFrame = new HashSet<KeyCode>();
        private static readonly HashSet<int> HeldButtons = new HashSet<int>();
        private static readonly HashSet<int> PendingButtonDown = new HashSet<int>();
        private static readonly HashSet<int> PendingButtonUp = new HashSet<int>();
        private static readonly HashSet<int> FrameButtonDown = new HashSet<int>();
        private static readonly HashSet<int> FrameButtonUp = new HashSet<int>();

        public static Vector3 mousePosition { get; private set; }

        public static bool multiTouchEnabled { get; set; } = true;

        public static bool GetKey(KeyCode key) => HeldKeys.Contains(key) || FrameKeyDown.Contains(key);

        public static bool GetKeyDown(KeyCode key) => FrameKeyDown.Contains(key);

        public static bool GetKeyUp(KeyCode key) => FrameKeyUp.Contains(key);

        public static bool GetMouseButton(int button) => HeldButtons.Contains(button) || FrameButtonDown.Contains(button);

        public static bool GetMouseButtonDown(int button) => FrameButtonDown.Contains(button);

        public static bool GetMouseButtonUp(int button) => FrameButtonUp.Contains(button);

        // Host: the key goes down for the next frame and up after it.
        public static void PressKey(KeyCode key)
        {
            SetKey(key, true);
            ReleaseAfterFrame.Add(key);
        }

        // Host: holds or releases a key from the next frame on.
        public static void SetKey(KeyCode key, bool down)
        {
            if (down ? HeldKeys.Add(key) : HeldKeys.Remove(key))
            {
                (down ? PendingKeyDown : PendingKeyUp).Add(key);
            }
        }

        // Host: a mouse button (0 = left, the touch) held or released, and the pointer moved to position.
        public static void SetMouse(int button, bool down, Vector3 position)
        {
            mousePosition = position;
            if (down ? HeldButtons.Add(button) : HeldButtons.Remove(button))
            {
                (down ? PendingButtonDown : PendingButtonUp).Add(button);
            }
        }

        internal static void BeginFrame()
        {
            Move(PendingKeyDown, FrameKeyDown);
            Move(PendingKeyUp, FrameKeyUp);
            Move(PendingButtonDown, FrameButtonDown);
            Move(PendingButtonUp, FrameButtonUp);
        }

        internal static void EndFrame()
        {
            foreach (var key in ReleaseAfterFrame)
            {
                SetKey(key, false);
            }

            ReleaseAfterFrame.Clear();
        }

        internal static void Reset()
        {
            foreach (var set in new[] { HeldKeys, PendingKeyDown, PendingKeyUp, FrameKeyDown, FrameKeyUp, ReleaseAfterFrame })
            {
                set.Clear();
            }

            foreach (var set in new[] { HeldButtons, PendingButtonDown, PendingButtonUp, FrameButtonDown, FrameButtonUp })
            {
                set.Clear();
            }

            mousePosition = Vector3.zero;
            multiTouchEnabled = true;
        }

        private static void Move<T>(HashSet<T> from, HashSet<T> to)
        {
            to.Clear();
            to.UnionWith(from);
            from.Clear();
        }
    }

    // The keys the game and the host use (Unity's values).
    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Tab = 9,
        Return = 13,
        Escape = 27,
        Space = 32,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z
    }
}
