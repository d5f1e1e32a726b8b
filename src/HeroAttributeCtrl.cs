using UnityEngine;

public class HeroAttributeCtrl : MonoBehaviour
{
}
