using UnityEngine;

public class CompetitionTeamItem : MonoBehaviour
{
}
