/*
 * Pairs two ints, num and cost, in a serializable record with no behavior.
 */
using System;
using UnityEngine;

[Serializable]
public class ClubDodHeroChangeTemplateVO
{
    public int num;
    public int cost;
}
