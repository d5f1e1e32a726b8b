// Stand-in for NGUI's NGUIText: text measuring and wrapping with the current settings. A glyph is
// finalSize wide (half of it for Latin script), a line finalSize high; colour tags take no room.
using System.Text;
using UnityEngine;

public static class NGUIText
{
    public static float fontScale = 1f;
    public static int fontSize = 16;
    public static int finalSize;
    public static Font dynamicFont;
    public static int regionWidth = 1000000;
    public static int regionHeight = 1000000;
    public static int maxLines;
    public static float finalLineHeight;

    static readonly string[] Tags = { "-", "b", "/b", "i", "/i", "u", "/u", "s", "/s", "sub", "/sub", "sup", "/sup", "/c", "/url" };

    static float GlyphWidth(char c, float size) => c < 0x2E80 ? size * 0.5f : size;

    // Length of the [..] tag at i (colour, [-], [b] ...), or 0.
    internal static int TagLength(string s, int i)
    {
        if (s[i] != '[') return 0;
        int end = s.IndexOf(']', i);
        if (end < 0) return 0;
        string tag = s.Substring(i + 1, end - i - 1);
        if (System.Array.IndexOf(Tags, tag) >= 0) return end - i + 1;
        if ((tag.Length == 6 || tag.Length == 8) && int.TryParse(tag, System.Globalization.NumberStyles.HexNumber, null, out _)) return end - i + 1;
        return 0;
    }

    internal static Vector2 Measure(string text, int size)
    {
        float w = 0f, line = 0f;
        int lines = string.IsNullOrEmpty(text) ? 0 : 1;
        for (int i = 0; i < text.Length; i++)
        {
            int tag = TagLength(text, i);
            if (tag > 0) { i += tag - 1; continue; }
            if (text[i] == '\n') { lines++; line = 0f; continue; }
            line += GlyphWidth(text[i], size);
            if (line > w) w = line;
        }
        return new Vector2(w, lines * size);
    }

    // Breaks the text into lines no wider than regionWidth; false when not all of it fits in the lines allowed.
    public static bool WrapText(string text, out string finalText)
    {
        float size = finalSize * fontScale;
        int allowed = maxLines > 0 ? maxLines : int.MaxValue;
        if (finalLineHeight > 0f) allowed = Mathf.Min(allowed, Mathf.Max(1, Mathf.FloorToInt(regionHeight / finalLineHeight)));
        StringBuilder sb = new StringBuilder();
        float line = 0f;
        int lines = 1;
        for (int i = 0; i < text.Length; i++)
        {
            int tag = TagLength(text, i);
            if (tag > 0) { sb.Append(text, i, tag); i += tag - 1; continue; }
            char c = text[i];
            float gw = c == '\n' ? 0f : GlyphWidth(c, size);
            if (c == '\n' || (line + gw > regionWidth && line > 0f))
            {
                if (++lines > allowed) { finalText = sb.ToString(); return false; }
                sb.Append('\n');
                line = 0f;
                if (c == '\n') continue;
            }
            sb.Append(c);
            line += gw;
        }
        finalText = sb.ToString();
        return true;
    }
}
