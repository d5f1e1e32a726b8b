using UnityEngine;

public class EquipSlotCtrl : MonoBehaviour
{
}
