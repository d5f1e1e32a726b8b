using UnityEngine;

public class UICollapsibleListCtrl : MonoBehaviour
{
}
