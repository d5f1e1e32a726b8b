/*
 * Each time the object is enabled, logs every sprite, texture and label beneath it, including
 * inactive children. It uses three Debug.Log calls, one for each kind, and each line names the
 * object and the asset it uses, or notes that the asset is missing.
 */
using UnityEngine;

public class UIPanelDebug : MonoBehaviour {

    void OnEnable()
    {
        PrintLogAllSprite();
    }


    public void PrintLogAllSprite()
    {
        string log = name + " sprites:\n";

        // Each line gives the sprite's name, a tab, then its atlas and sprite name, or a note when
        // the atlas is missing.
        UISprite[] sprites = GetComponentsInChildren<UISprite>(true);
        foreach (UISprite sprite in sprites)
        {
            if (sprite.atlas != null)
            {
                log += sprite.name + "\t" + sprite.atlas.name + "\t" + sprite.spriteName + "\n";
            }
            else
            {
                log += sprite.name + "\t atlas is null. \n";
            }
        }
        Debug.Log(log);

        //========================UITexture======================
        log = name + " textures:\n";
        UITexture[] textures = GetComponentsInChildren<UITexture>(true);
        foreach (UITexture texture in textures)
        {
            if (texture.mainTexture != null)
            {
                log += texture.name + "\t" + texture.mainTexture.name + "\n";
            }
            else
            {
                log += texture.name + "\t mainTexture is null \n";
            }
        }
        Debug.Log(log);

        //=======================UILabel========================
        log = name + " fonts:\n";
        UILabel[] labels = GetComponentsInChildren<UILabel>(true);
        foreach (UILabel label in labels)
        {
            // A label's TrueType font takes precedence, and the bitmap font is logged only when
            // there is no TrueType font.
            if (label.trueTypeFont != null)
            {
                log += label.name + "\t" + label.trueTypeFont.name + "\n";
            }
            else if (label.bitmapFont != null)
            {
                log += label.name + "\t" + label.bitmapFont.name + "\n";
            }
            else
            {
                log += label.name + "\t font is null \n";
            }
        }

        Debug.Log(log);
    }
}
