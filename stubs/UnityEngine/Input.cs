// Stand-in for the Unity engine, not Unity's code: input, time, screen, log and the other static helpers.
using System;

namespace UnityEngine
{
    public enum KeyCode
    {
        W,
        A,
        S,
        D,
        Space,
        LeftShift
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Ended,
        Canceled
    }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        public static Vector3 mousePosition => Engine.Mouse;
        public static int touchCount => Engine.Touches.Count;
        public static Touch[] touches => Engine.Touches.ToArray();
        public static Touch GetTouch(int index) => Engine.Touches[index];
        public static bool GetKey(KeyCode key) => Engine.Keys.Contains(key);
        public static bool GetMouseButton(int button) => button == 0 && Engine.MouseHeld;
        public static bool GetMouseButtonDown(int button) => GetMouseButton(button) && !Engine.mouseWasHeld;

        // Unsmoothed: -1, 0 or 1.
        public static float GetAxis(string axisName) =>
            axisName == "Horizontal" ? Axis(KeyCode.D, KeyCode.A) : Axis(KeyCode.W, KeyCode.S);

        /// <summary>
        /// GetAxis reads W and S for any name but Horizontal; Unity throws for an axis not set up.
        /// </summary>
        static float Axis(KeyCode plus, KeyCode minus) => (GetKey(plus) ? 1 : 0) - (GetKey(minus) ? 1 : 0);
    }

    public static class Time
    {
        /// <summary>
        /// Fixed, so Time.time counts frames; Unity measures each real frame.
        /// </summary>
        public static float deltaTime => 0.02f;
        public static float time => Engine.frames * deltaTime;
    }

    public static class Screen
    {
        public static int width => 800;
        public static int height => 600;
    }

    // The player's log is standard error.
    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);

        public static void DrawRay(Vector3 start, Vector3 dir, Color color)
        {
        }
    }

    public static class Gizmos
    {
        public static void DrawWireSphere(Vector3 center, float radius)
        {
        }
    }

    // There are no assets to load.
    public static class Resources
    {
        public static Object Load(string path) => null;
    }

    public static class Application
    {
        public static void Quit() => Engine.Quit = true;
    }
}
