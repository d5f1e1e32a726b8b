/*
 * Adds no members to ImageResData, giving another distinct serializable type with the same three
 * fields.
 */
using System;
using UnityEngine;

[Serializable]
public class HeadIconImageData : ImageResData
{
}
