using UnityEngine;

public class HeroModelRotate : MonoBehaviour
{
}
