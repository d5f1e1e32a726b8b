using UnityEngine;

public class UIAnimTabCtrl : MonoBehaviour
{
}
