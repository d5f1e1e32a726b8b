/*
 * Groups an imageID with atlasName and imageName strings, as the base class for FIXIDIMAGE,
 * HeadIconImageData and IconImageData.
 */
using UnityEngine;

public class ImageResData
{
    public int imageID;
    public string atlasName;
    public string imageName;
}
