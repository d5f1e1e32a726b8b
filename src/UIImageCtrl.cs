using UnityEngine;

public class UIImageCtrl : MonoBehaviour
{
}
