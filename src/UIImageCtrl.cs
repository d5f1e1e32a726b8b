using UnityEngine;

/// <summary>
/// Shows an image of the image tables on its NGUI sprite: the table row names the atlas and the sprite.
/// </summary>
public class UIImageCtrl : MonoBehaviour
{
    public UISprite uiSprite;
    // Sizes the sprite to the atlas sprite once it is set.
    public bool spriteSize = true;
    public int myImageId;

    public void SetImage(int imageId)
    {
        myImageId = imageId;
        ImageResData data = StaticDataCenter.GetIconImageData(imageId);
        if (data == null)
        {
            return;
        }
        uiSprite.enabled = true;
        AtlasCenter.GetInstance().SetSprite(data.atlasName, data.imageName, gameObject, OnAtlasLoaded);
    }

    void OnAtlasLoaded(UIAtlas atlas, string spriteName, GameObject go)
    {
        uiSprite.atlas = atlas;
        uiSprite.spriteName = spriteName;
        if (spriteSize)
        {
            uiSprite.MakePixelPerfect();
        }
    }

    public void SetColor(Color color)
    {
        uiSprite.color = color;
    }

    public void HideImage()
    {
        uiSprite.enabled = false;
    }
}
