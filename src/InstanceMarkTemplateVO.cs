/*
 * Holds an instanceID, three asset bundle name strings, a change int and a name string.
 */
using System;
using UnityEngine;

[Serializable]
public class InstanceMarkTemplateVO
{
    public int instanceID;
    public string assetBundleName;
    public string hdAssetBundleName;
    public string niceAssetBundleName;
    public int change;
    public string name;
}
