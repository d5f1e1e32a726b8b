/*
 * Pairs an instanceID with an assetBundleName string.
 */
using System;
using UnityEngine;

[Serializable]
public class DecorationMarkTemplateVO
{
    public int instanceID;
    public string assetBundleName;
}
