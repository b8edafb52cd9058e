// Stand-in for the Unity engine: RuntimePlatform and the immediate-mode GUI (GUI, GUIContent, GUIStyle,
// GUISkin); GUI calls draw nothing.
namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, OSXWebPlayer = 3, WindowsWebPlayer = 5, WindowsEditor = 7,
        IPhonePlayer = 8, Android = 11, LinuxPlayer = 13
    }

    public class GUIContent
    {
        public string text = "";
        public Texture image;
        public string tooltip = "";
        public GUIContent() { }
        public GUIContent(string text) { this.text = text ?? ""; }
        public GUIContent(Texture image) { this.image = image; }
    }

    public class GUIStyle
    {
        public int fontSize;
        public bool wordWrap;
        /// Size of the content: a picture's own size, or about 7x16 pixels per character of text.
        public Vector2 CalcSize(GUIContent content)
        {
            if (content.image != null) return new Vector2(content.image.width, content.image.height);
            float ch = fontSize > 0 ? fontSize : 16f;
            return new Vector2(content.text.Length * ch * 0.45f, ch);
        }
    }

    public class GUISkin : Object
    {
        public GUIStyle label = new GUIStyle(), button = new GUIStyle(), box = new GUIStyle(), textField = new GUIStyle();
    }

    public static class GUI
    {
        public static GUISkin skin = new GUISkin();
        public static Color color = Color.white, backgroundColor = Color.white, contentColor = Color.white;
        public static int depth;
        public static bool enabled = true;
        public static void DrawTexture(Rect position, Texture image) { }
        public static void Label(Rect position, string text) { }
        public static void Label(Rect position, Texture image) { }
        /// <summary>
        /// Always false in this stub, so no click ever reaches a script, where Unity returns true
        /// on the frame the button is clicked.
        /// </summary>
        public static bool Button(Rect position, string text) { return false; }
        public static void Box(Rect position, string text) { }
    }
}
