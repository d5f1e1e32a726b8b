using UnityEngine;

public class UIDailyTaskBox : MonoBehaviour
{
}
