/*
 * Holds ID, functionName, openWave, openLv, isPrompt, picture, desID, clickTips, banList,
 * functionNameLang and functionShowLv as plain fields.
 */
using System;
using UnityEngine;

[Serializable]
public class NewFunctionTemplateVO
{
    public int ID;
    public string functionName;
    public int openWave;
    public int openLv;
    public int isPrompt;
    public int picture;
    public string desID;
    public string clickTips;
    public int banList;
    public string functionNameLang;
    public int functionShowLv;
}
