using UnityEngine;

public class CompetitionFightCouple : MonoBehaviour
{
}
