/*
 * Holds levelID, levelName, openLevel and helpCost, plus four families of award fields:
 * awardPowerNo1, awardWin, awardPass and firstPassAward. Each family repeats three times as
 * separate ID, Type and Num ints.
 */
using System;
using UnityEngine;

[Serializable]
public class ClubLevelTemplateVO
{
    public int levelID;
    public string levelName;
    public int openLevel;
    /// <summary>
    /// In each group here, ID comes before Type, which is the reverse of the reward fields in the
    /// other classes. Code copied from those classes must match these names exactly, because Unity
    /// serialization binds fields by name and not by order.
    /// </summary>
    public int awardPowerNo1ID1;
    public int awardPowerNo1Type1;
    public int awardPowerNo1Num1;
    public int awardPowerNo1ID2;
    public int awardPowerNo1Type2;
    public int awardPowerNo1Num2;
    public int awardPowerNo1ID3;
    public int awardPowerNo1Type3;
    public int awardPowerNo1Num3;
    public int awardWinID1;
    public int awardWinType1;
    public int awardWinNum1;
    public int awardWinID2;
    public int awardWinType2;
    public int awardWinNum2;
    public int awardWinID3;
    public int awardWinType3;
    public int awardWinNum3;
    public int awardPassID1;
    public int awardPassType1;
    public int awardPassNum1;
    public int awardPassID2;
    public int awardPassType2;
    public int awardPassNum2;
    public int awardPassID3;
    public int awardPassType3;
    public int awardPassNum3;
    public int helpCost;
    public int firstPassAwardID1;
    public int firstPassAwardType1;
    public int firstPassAwardNum1;
    public int firstPassAwardID2;
    public int firstPassAwardType2;
    public int firstPassAwardNum2;
    public int firstPassAwardID3;
    public int firstPassAwardType3;
    public int firstPassAwardNum3;
}
