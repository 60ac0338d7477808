// Stand-in for UnityEngine.Input and Touch (Unity engine): no device; the host or a test sets the touches
// and the mouse state that the scripts read, and presses keys as a player's finger would.
namespace UnityEngine
{
    using System.Collections.Generic;

    public static class Input
    {
        public static readonly List<Touch> touches = new List<Touch>();
        public static Vector3 mousePosition;
        public static readonly bool[] mouseButtons = new bool[3];
        public static readonly bool[] mouseButtonsDown = new bool[3];
        public static readonly bool[] mouseButtonsUp = new bool[3];
        private static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        private static int keysDownFrame;

        public static int touchCount
        {
            get { return touches.Count; }
        }

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }

        public static bool GetMouseButton(int button)
        {
            return mouseButtons[button];
        }

        public static bool GetMouseButtonDown(int button)
        {
            return mouseButtonsDown[button];
        }

        public static bool GetMouseButtonUp(int button)
        {
            return mouseButtonsUp[button];
        }

        /// <summary>Presses the key for one frame: the next frame the loop runs, and that frame only, sees it down.</summary>
        public static void PressKey(KeyCode key)
        {
            if (keysDownFrame != Time.frameCount + 1) keysDown.Clear();
            keysDownFrame = Time.frameCount + 1;
            keysDown.Add(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return Time.frameCount == keysDownFrame && keysDown.Contains(key);
        }

        /// <summary>No key is pressed for a fresh start, whose frames count anew.</summary>
        internal static void Reset()
        {
            keysDown.Clear();
        }
    }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Tab = 9,
        Return = 13,
        Escape = 27,
        Space = 32,
        Mouse0 = 323,
        Mouse1 = 324
    }
}
