/*
 * Holds ID, libraryId, buffId, weight and buffImageID as plain ints.
 */
using System;
using UnityEngine;

[Serializable]
public class CompetitionBuffTemplateVO
{
    public int ID;
    public int libraryId;
    public int buffId;
    public int weight;
    public int buffImageID;
}
