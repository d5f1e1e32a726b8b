using UnityEngine;

/// <summary>
/// Shows a texture of the texture table on its NGUI texture, and lets it go again.
/// </summary>
public class UITextureCtrl : MonoBehaviour
{
    public UITexture uiTexture;

    // False when the table has no such texture; the texture shown stays.
    public bool SetTexture(int textureId)
    {
        TextureData data = TextureDataDataCenter.GetTemplateVO(textureId, false);
        if (data == null)
        {
            return false;
        }
        ReleaseTexture();
        uiTexture.mainTexture = Resources.Load<Texture2D>("Texture/" + data.textureName);
        return true;
    }

    public void ReleaseTexture()
    {
        if (uiTexture.mainTexture != null)
        {
            Resources.UnloadAsset(uiTexture.mainTexture);
            uiTexture.mainTexture = null;
        }
    }
}
