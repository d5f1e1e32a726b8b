using UnityEngine;

public class UITextureCtrl : MonoBehaviour
{
}
