// Stand-in for NGUI's UISpriteData: one sprite's name and size in its atlas.
[System.Serializable]
public class UISpriteData
{
    public string name = "Sprite";
    public int width;
    public int height;
}
