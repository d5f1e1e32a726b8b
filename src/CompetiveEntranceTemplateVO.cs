/*
 * Holds ID, functionId, pictureId and type ints with nameId, functionDesID and reward strings.
 */
using System;
using UnityEngine;

[Serializable]
public class CompetiveEntranceTemplateVO
{
    public int ID;
    public int functionId;
    public int pictureId;
    public string nameId;
    public string functionDesID;
    public string reward;
    public int type;
}
