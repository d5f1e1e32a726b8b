/*
 * Holds seventeen int settings as plain serializable data, with no conversion applied.
 */
using System;
using UnityEngine;

[Serializable]
public class CompetitionConstantsTemplateVO
{
    public int ID;
    /// <summary>
    /// Each start and end value is a separate int, and nothing here checks that a start comes
    /// before its end.
    /// </summary>
    public int signupStart;
    public int signupEnd;
    public int auditionStart;
    public int auditionEnd;
    public int bettingStart;
    public int startOfTheFinal;
    public int endOfTheFinal;
    public int delay;
    public int roundTime;
    public int satisfyCount;
    public int minHeroCount;
    public int maxHeroCount;
    public int bettingCount;
    public int ordinaryBettingGold;
    public int seniorBettingGold;
    public int bettingTimes;
}
