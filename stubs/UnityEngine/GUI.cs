// Stand-in for the Unity engine: GUI and Gizmos (immediate drawing; they keep their settings, nothing is drawn).
namespace UnityEngine
{
    public sealed class GUISkin : Object
    {
        public GUIStyle box { get; set; } = new GUIStyle();
        public GUIStyle label { get; set; } = new GUIStyle();
    }

    public class GUIStyle
    {
        public GUIStyleState normal { get; set; } = new GUIStyleState();
    }

    public class GUIStyleState
    {
        public Texture2D background { get; set; }
    }

    public class GUIContent
    {
        public string text { get; set; } = "";
        public Texture image { get; set; }
        /// <summary>
        /// Each call makes a new instance here, so changes to it don't carry over, while Unity's
        /// GUIContent.none is one shared instance.
        /// </summary>
        public static GUIContent none => new GUIContent();
        public GUIContent() { }
        public GUIContent(string text) { this.text = text; }
    }

    public static class GUI
    {
        public static GUISkin skin { get; set; } = new GUISkin();
        public static Color color { get; set; } = Color.white;
        /// <summary>
        /// The Box overloads and the Gizmos draw calls have empty bodies here, so nothing appears;
        /// Unity draws them in OnGUI and in the Scene view.
        /// </summary>
        public static void Box(Rect position, string text) { }
        public static void Box(Rect position, GUIContent content) { }
        public static void Box(Rect position, GUIContent content, GUIStyle style) { }
        public static void Box(Rect position, string text, GUIStyle style) { }
    }

    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;
        public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;
        public static void DrawLine(Vector3 from, Vector3 to) { }
        public static void DrawSphere(Vector3 center, float radius) { }
        public static void DrawWireSphere(Vector3 center, float radius) { }
        public static void DrawCube(Vector3 center, Vector3 size) { }
        public static void DrawWireCube(Vector3 center, Vector3 size) { }
    }
}
