/*
 * Declares callback signatures for effect handling and atlas sprite assignment.
 */
using UnityEngine;

public delegate void GetEffectObjectHandler();

public delegate void ImageSetCallBack(UIAtlas atls, string uispritename, GameObject go);
