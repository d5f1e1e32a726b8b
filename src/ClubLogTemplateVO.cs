/*
 * Holds logID and condition ints with content, contentID and marker strings.
 */
using System;
using UnityEngine;

[Serializable]
public class ClubLogTemplateVO
{
    public int logID;
    public int condition;
    public string content;
    public string contentID;
    public string marker;
}
