using UnityEngine;

public class UIIconCtrl : MonoBehaviour
{
}
