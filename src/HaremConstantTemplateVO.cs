/*
 * Holds ID, interactionTimes, likingDegree, giftId and giftLiking as ints.
 */
using System;
using UnityEngine;

[Serializable]
public class HaremConstantTemplateVO
{
    public int ID;
    public int interactionTimes;
    public int likingDegree;
    public int giftId;
    public int giftLiking;
}
