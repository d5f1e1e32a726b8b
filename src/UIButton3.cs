using UnityEngine;

public class UIButton3 : MonoBehaviour
{
}
