/*
 * Holds ID, equipType, succinctStage and equipScore as plain ints.
 */
using System;
using UnityEngine;

[Serializable]
public class EquipScoreTemplateVO
{
    public int ID;
    public int equipType;
    public int succinctStage;
    public int equipScore;
}
