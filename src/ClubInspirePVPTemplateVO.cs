/*
 * Holds three ints, id, cost and attribute, with no behavior.
 */
using System;
using UnityEngine;

[Serializable]
public class ClubInspirePVPTemplateVO
{
    public int id;
    public int cost;
    public int attribute;
}
