using UnityEngine;

public class ItemEquipRefiningAtt : MonoBehaviour
{
}
