using UnityEngine;

public class UICirculationRollingList : MonoBehaviour
{
}
