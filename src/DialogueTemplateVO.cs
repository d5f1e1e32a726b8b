/*
 * Holds ID and dialogueID ints, speaker name and photo fields, text ids, dialogueType and
 * position, three choice int and text-ID pairs, and backGroundID.
 */
using System;
using UnityEngine;

[Serializable]
public class DialogueTemplateVO
{
    public int ID;
    public int dialogueID;
    public string speakerNameID;
    public string speakerName;
    public int speakerPhotoID;
    public string textTypeID;
    public string textID;
    public int dialogueType;
    public int position;
    public int choiceA;
    public string choiceATextID;
    public int choiceB;
    public string choiceBTextID;
    public int choiceC;
    public string choiceCTextID;
    public int backGroundID;
}
