// Stand-in for the engine's immediate-mode GUI, screen, input and assets (GUI, GUIStyle, GUISkin,
// Screen, SleepTimeout, Input, KeyCode, Resources, Texture2D, Sprite): written from the game's
// calls. Nothing is drawn; art is missing, so textures and sprites are blank placeholders.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get { return 800; } }
        public static int height { get { return 480; } }
        public static int sleepTimeout { get; set; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public enum KeyCode { C, Delete, Insert, Escape, F12 }

    /// <summary>Keys and axes the host set for the current frame.</summary>
    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return Engine.pressed.Contains(key.ToString()); }
        public static bool GetKey(KeyCode key) { return GetKeyDown(key); }
        public static bool GetButtonDown(string buttonName) { return Engine.pressed.Contains(buttonName); }
        public static float GetAxis(string axisName) { float v; return Engine.axes.TryGetValue(axisName, out v) ? v : 0; }
    }

    public enum ScaleMode { ScaleToFit }

    /// <summary>Buttons answer a tap of the host inside their rect, once, in an extra OnGUI pass of
    /// that frame; what the last ordinary pass drew is kept in Engine.Drawn.</summary>
    public static class GUI
    {
        internal static Vector2? tap;
        internal static bool recording;

        public static GUISkin skin { get; set; }

        public static bool Button(Rect position, string text, GUIStyle style) { return Press(position, Name(style.normal.background) + (text == "" ? "" : " \"" + text + "\"")); }
        public static bool Button(Rect position, Texture image, GUIStyle style) { return Press(position, Name(image)); }
        public static void DrawTexture(Rect position, Texture image) { Record("DrawTexture " + position + " " + Name(image)); }
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) { DrawTexture(position, image); }
        public static void Label(Rect position, string text, GUIStyle style) { Record("Label " + position + " " + text); }

        static string Name(Texture texture) { return texture == null ? "-" : texture.name; }

        static void Record(string item)
        {
            if (recording) Engine.Drawn.Add(item);
        }

        static bool Press(Rect position, string item)
        {
            Record("Button " + position + " " + item);
            if (tap == null || !position.Contains(tap.Value)) return false;
            tap = new Vector2(-1, -1);
            return true;
        }
    }

    [Serializable]
    public class GUIStyleState
    {
        public Texture2D background;
    }

    [Serializable]
    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState();
    }

    public class GUISkin : Object
    {
        public GUIStyle[] customStyles = new GUIStyle[0];
    }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    /// <summary>A texture of blank, fully transparent pixels.</summary>
    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        public Color32[] GetPixels32() { return new Color32[width * height]; }
        public Color GetPixelBilinear(float u, float v) { return new Color(0, 0, 0, 0); }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; internal set; }
        public Rect rect { get; internal set; }
    }

    public class AudioClip : Object { }
    public class AnimationClip : Object { }

    /// <summary>A path the host registered gives its object; other paths are missing art, so a
    /// texture or sprite comes back as a blank placeholder named after the path's last part.</summary>
    public static class Resources
    {
        static readonly Dictionary<string, Object> placeholders = new Dictionary<string, Object>();

        public static Object Load(string path) { return Load<Object>(path); }
        public static T Load<T>(string path) where T : Object
        {
            Object found;
            if (Engine.resources.TryGetValue(path, out found)) return found as T;
            if (typeof(T) != typeof(Sprite) && !typeof(T).IsAssignableFrom(typeof(Texture2D))) return null;
            string key = typeof(T).Name + ":" + path;
            if (!placeholders.TryGetValue(key, out found))
            {
                string name = path.Substring(path.LastIndexOf('/') + 1);
                Texture2D texture = new Texture2D(1, 1) { name = name };
                found = typeof(T) == typeof(Sprite) ? new Sprite { name = name, texture = texture, rect = new Rect(0, 0, 1, 1) } : (Object)texture;
                placeholders[key] = found;
            }
            return (T)found;
        }
    }
}
