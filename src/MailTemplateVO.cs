/*
 * Holds an ID with title and text strings.
 */
using System;
using UnityEngine;

[Serializable]
public class MailTemplateVO
{
    public int ID;
    public string title;
    public string text;
}
