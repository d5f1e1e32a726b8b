/*
 * Holds ID, tipID, advertisingID and weight, min and max pairs for level and signinTimes, vipMax
 * and hasnotRecharged, all as ints.
 */
using System;
using UnityEngine;

[Serializable]
public class LoadingShowTemplateVO
{
    public int ID;
    public int tipID;
    public int advertisingID;
    public int weight;
    public int levelMin;
    public int levelMax;
    public int signinTimesMin;
    public int signinTimesMax;
    public int vipMax;
    public int hasnotRecharged;
}
