using UnityEngine;

public class UIDynamicListCtrl : MonoBehaviour
{
}
