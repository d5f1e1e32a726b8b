/*
 * Reuses the win-title timed animation unchanged for the defeat title.
 */
using UnityEngine;

public class FbJieSuanLostTitleAnimation : FbJieSuanWinTitleAnimation
{    

}
