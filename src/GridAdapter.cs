using UnityEngine;

public class GridAdapter : MonoBehaviour
{
}
