/*
 * Panel type that adds nothing to UIPanelCtrlBase.
 */
using UnityEngine;


public class HaremNotTipsPanel : UIPanelCtrlBase
{
}
