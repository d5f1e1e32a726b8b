/*
 * Holds impress, gold, silver and frequencyCorrection as plain ints.
 */
using System;
using UnityEngine;

[Serializable]
public class ImpressTemplateVO
{
    public int impress;
    public int gold;
    public int silver;
    public int frequencyCorrection;
}
