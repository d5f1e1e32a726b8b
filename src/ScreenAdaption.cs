using UnityEngine;

public class ScreenAdaption : MonoBehaviour
{
}
