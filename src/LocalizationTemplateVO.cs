/*
 * Pairs an int key with value and remarks strings.
 */
using System;
using UnityEngine;

[Serializable]
public class LocalizationTemplateVO
{
    public int key;
    public string value;
    public string remarks;
}
