// Stand-in for NGUI's UITexture: a widget showing one texture with a shader; nothing is drawn.
using UnityEngine;

public class UITexture : UIBasicSprite
{
    public Texture mainTexture;
    public Shader shader;
    Material mMat;
    public Material material { get { return mMat ?? (mMat = new Material(shader)); } set { mMat = value; } }
}
