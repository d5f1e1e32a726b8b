using UnityEngine;

public class UISuperGrid : MonoBehaviour
{
}
