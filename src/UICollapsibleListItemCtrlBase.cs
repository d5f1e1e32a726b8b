using UnityEngine;

public class UICollapsibleListItemCtrlBase : MonoBehaviour
{
}
