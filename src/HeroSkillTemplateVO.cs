/*
 * Holds heroID with numbered keyFrame, attackEffects, skill, attackSkillPVP, skillPVP and
 * pvpShowId fields, five more ints under the names they have, and bubbleGroupID.
 */
using System;
using UnityEngine;

[Serializable]
public class HeroSkillTemplateVO
{
    public int heroID;
    public int keyFrame1;
    public int keyFrame2;
    public int keyFrame3;
    public int attackEffects1;
    public int attackEffects2;
    public int attackEffects3;
    public int skill1;
    public int skill2;
    public int skill3;
    public int skill4;
    /// <summary>
    /// The PVP fields form three sets of three numbered ints, each set separate from the plain
    /// skill fields.
    /// </summary>
    public int attackSkillPVP1;
    public int attackSkillPVP2;
    public int attackSkillPVP3;
    public int skillPVP1;
    public int skillPVP2;
    public int skillPVP3;
    public int pvpShowId1;
    public int pvpShowId2;
    public int pvpShowId3;
    public int gongji;
    public int chusheng;
    public int siwang;
    public int yidong;
    public int jineng;
    public int bubbleGroupID;
}
