using UnityEngine;

public class ParticleSize : MonoBehaviour
{
}
