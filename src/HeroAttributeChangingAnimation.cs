using UnityEngine;

public class HeroAttributeChangingAnimation : MonoBehaviour
{
}
