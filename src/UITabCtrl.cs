using UnityEngine;

public class UITabCtrl : MonoBehaviour
{
}
