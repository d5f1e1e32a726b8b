/*
 * Holds ID and textureID ints with a desID string.
 */
using System;
using UnityEngine;

[Serializable]
public class LoadingTipsTemplateVO
{
    public int ID;
    public int textureID;
    public string desID;
}
