// Stand-in for NGUI's UILabel: keeps its text, font, size and effect; its size follows the printed text.
using UnityEngine;

public class UILabel : UIWidget
{
    public enum Effect { None, Shadow, Outline, Outline8 }

    [SerializeField] string mText = "";
    [SerializeField] int mFontSize = 16;
    public Effect effectStyle = Effect.None;
    public Color effectColor = Color.black;
    public UIFont bitmapFont;
    public Font trueTypeFont;

    public string text { get { return mText; } set { mText = value ?? ""; Resize(); } }
    public int fontSize { get { return mFontSize; } set { mFontSize = value; Resize(); } }
    public Vector2 printedSize => NGUIText.Measure(mText, mFontSize);

    void Resize()
    {
        Vector2 size = printedSize;
        mWidth = Mathf.Max(Mathf.CeilToInt(size.x), minWidth);
        mHeight = Mathf.Max(Mathf.CeilToInt(size.y), minHeight);
    }
}
