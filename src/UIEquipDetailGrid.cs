using UnityEngine;

public class UIEquipDetailGrid : MonoBehaviour
{
}
