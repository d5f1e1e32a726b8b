// Stand-in for NGUI's UISprite: a sprite of an atlas by name; its size comes from the atlas's sprite data.
public class UISprite : UIBasicSprite
{
    public UIAtlas atlas;
    public string spriteName;

    public UISpriteData GetAtlasSprite() => atlas != null ? atlas.GetSprite(spriteName) : null;

    public override void MakePixelPerfect()
    {
        UISpriteData sp = GetAtlasSprite();
        if (sp != null && type != Type.Sliced && type != Type.Tiled) SetDimensions(sp.width, sp.height);
    }
}
