using UnityEngine;

public class MoveToTargetAnimation : MonoBehaviour
{
}
