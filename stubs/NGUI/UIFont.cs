// Stand-in for NGUI's UIFont (a bitmap font asset); only its identity is used.
using UnityEngine;

public class UIFont : MonoBehaviour
{
}
