/*
 * Holds a dialogue bubble template paired with its remaining delay in seconds.
 */
using UnityEngine;
using FengBao_StaticData;

public class BubbleDialogueData
{
    public BubbleDialogueTemplateVO tmpl;
    public float countdown;
}
