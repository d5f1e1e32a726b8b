using UnityEngine;

public class UIEquipRefineTimeItem : MonoBehaviour
{
}
