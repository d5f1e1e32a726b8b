using UnityEngine;

public class UIFadeInCtrl : MonoBehaviour
{
}
