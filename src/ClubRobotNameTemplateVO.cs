/*
 * Holds an int ID with three strings: beforeName1, middleName and afterName.
 */
using System;
using UnityEngine;

[Serializable]
public class ClubRobotNameTemplateVO
{
    public int ID;
    public string beforeName1;
    public string middleName;
    public string afterName;
}
