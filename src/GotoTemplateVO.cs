/*
 * Holds gotoID, an InterfaceID string, and arrow, arrowX, arrowY and directionOfArrow ints.
 */
using System;
using UnityEngine;

[Serializable]
public class GotoTemplateVO
{
    public int gotoID;
    public string InterfaceID;
    public int arrow;
    public int arrowX;
    public int arrowY;
    public int directionOfArrow;
}
