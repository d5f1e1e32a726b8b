using UnityEngine;

public class DelayInactive : MonoBehaviour
{
}
