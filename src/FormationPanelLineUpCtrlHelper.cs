/*
 * Empty component, marked ExecuteInEditMode, with no fields or behaviour.
 */
using UnityEngine;

[ExecuteInEditMode]
public class FormationPanelLineUpCtrlHelper : MonoBehaviour {
}
