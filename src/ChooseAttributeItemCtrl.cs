using UnityEngine;

public class ChooseAttributeItemCtrl : MonoBehaviour
{
}
