// Stand-in for the engine's Input: one pointer (mouse and touch 0) and released keys, fed by the host.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { None = 0, Escape = 27 }

    public struct Touch
    {
        public int fingerId { get; internal set; }
    }

    public static class Input
    {
        static bool held, down, up;
        static Vector3 pointer;
        static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();

        public static Vector3 mousePosition => pointer;
        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        public static bool GetMouseButtonUp(int button) => button == 0 && up;
        public static bool GetKeyUp(KeyCode key) => keysUp.Contains(key);
        public static Touch[] touches => held || up ? new[] { new Touch { fingerId = 0 } } : new Touch[0];

        internal static void Press(Vector2 p) { pointer = new Vector3(p.x, p.y, 0); held = down = true; }
        internal static void Release() { held = false; up = true; }
        internal static void KeyUp(KeyCode k) => keysUp.Add(k);
        internal static void EndFrame() { down = up = false; keysUp.Clear(); }
        internal static void Clear() { EndFrame(); held = false; pointer = default; }
    }

    public static partial class Host
    {
        /// <summary>Presses (or moves the held) pointer at a screen point; GetMouseButtonDown is true for the next frame only.</summary>
        public static void PointerDown(Vector2 screenPos) => Input.Press(screenPos);
        /// <summary>Releases the pointer; GetMouseButtonUp is true for the next frame only.</summary>
        public static void PointerUp() => Input.Release();
        /// <summary>GetKeyUp(key) is true for the next frame only.</summary>
        public static void KeyUp(KeyCode key) => Input.KeyUp(key);
    }
}
