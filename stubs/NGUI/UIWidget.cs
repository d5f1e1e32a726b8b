// Stand-in for NGUI's UIWidget: a UI element's colour, alpha, depth, size and pivot; nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

    [SerializeField] protected Color mColor = Color.white;
    [SerializeField] protected Pivot mPivot = Pivot.Center;
    [SerializeField] protected int mWidth = 100;
    [SerializeField] protected int mHeight = 100;
    [SerializeField] protected int mDepth;
    [SerializeField] protected Vector4 mDrawRegion = new Vector4(0f, 0f, 1f, 1f);

    public Color color { get { return mColor; } set { mColor = value; } }
    public float alpha { get { return mColor.a; } set { mColor.a = value; } }
    public Pivot pivot { get { return mPivot; } set { mPivot = value; } }
    public int depth { get { return mDepth; } set { mDepth = value; } }
    public int width { get { return mWidth; } set { mWidth = Mathf.Max(value, minWidth); } }
    public int height { get { return mHeight; } set { mHeight = Mathf.Max(value, minHeight); } }
    public virtual int minWidth => 2;
    public virtual int minHeight => 2;
    public Vector2 localSize => new Vector2(mWidth, mHeight);
    public Vector4 drawRegion { get { return mDrawRegion; } set { mDrawRegion = value; } }
    public Transform cachedTransform => transform;
    public UIPanel panel => NGUITools.FindInParents<UIPanel>(gameObject);

    // Corner i (bit 0: right, bit 1: top) in the widget's own space, placed by its pivot.
    internal Vector3 LocalCorner(int i)
    {
        int p = (int)mPivot;
        return new Vector3(((i & 1) - (p % 3) * 0.5f) * mWidth, ((i >> 1) - (2 - p / 3) * 0.5f) * mHeight, 0f);
    }

    // Within the clip region of its panel, when that panel clips.
    public bool isVisible
    {
        // Only the geometry counts here, while NGUI's isVisible also needs the widget to be active
        // and in front with a final alpha above zero, and its panel works that out as it draws.
        get
        {
            UIPanel p = panel;
            if (p == null || p.clipping == UIDrawCall.Clipping.None) return true;
            Vector3 c = p.transform.InverseTransformPoint(transform.TransformPoint((LocalCorner(0) + LocalCorner(3)) * 0.5f));
            Vector4 r = p.finalClipRegion;
            return Mathf.Abs(c.x - r.x) <= (r.z + mWidth) * 0.5f && Mathf.Abs(c.y - r.y) <= (r.w + mHeight) * 0.5f;
        }
    }

    public void SetDimensions(int w, int h) { width = w; height = h; }
    public virtual void MakePixelPerfect() { }
}
