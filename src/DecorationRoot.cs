/*
 * Empty component that also runs in edit mode, used to root decorations.
 */
using UnityEngine;

[ExecuteInEditMode]
public class DecorationRoot : MonoBehaviour {
}
