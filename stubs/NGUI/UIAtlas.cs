// Stand-in for NGUI's UIAtlas: the list of sprites of an atlas, found by name.
using System.Collections.Generic;
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
    [SerializeField] List<UISpriteData> mSprites = new List<UISpriteData>();

    public UISpriteData GetSprite(string name) => string.IsNullOrEmpty(name) ? null : mSprites.Find(s => s.name == name);
}
