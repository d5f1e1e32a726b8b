/*
 * Holds an errorCode int with name and display strings.
 */
using System;
using UnityEngine;

[Serializable]
public class ErrorTemplateVO
{
    public int errorCode;
    public string name;
    public string display;
}
