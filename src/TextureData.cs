/*
 * Serializable texture record: id, name, a bWhole flag and float x, y, w and h, with an empty
 * constructor.
 */
using System;

[Serializable]
public class TextureData
{
	public int textureID;
	public string textureName;
	public bool bWhole;
	public float x;
	public float y;
	public float w;
	public float h;

	public TextureData ()
	{
	}
}
