/*
 * Holds functionID and openLv ints with nameID and clickTips strings, as serializable data.
 */
using System;
using UnityEngine;

[Serializable]
public class ClubFunctionTemplateVO
{
    public int functionID;
    public string nameID;
    public int openLv;
    public string clickTips;
}
