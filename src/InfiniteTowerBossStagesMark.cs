/*
 * Remembers three ghost-fire on/off states in a static array, so values set while no instance
 * exists are applied when the instance is next enabled.
 */
using UnityEngine;

public class InfiniteTowerBossStagesMark : MonoBehaviour 
{

	public static InfiniteTowerBossStagesMark instance;

	private static bool[] ghostFireStatus = new bool[3] { false, false, false};
	public GameObject[] ghostFireArray;


	void Awake()
	{
		instance = this;
	}

	void OnEnable()
	{
		for(int i = 0; i < ghostFireArray.Length; i++)
		{
			ghostFireArray[i].SetActive(ghostFireStatus[i]);
		}
	}

	void OnDestroy()
	{
		instance = null;
	}

	public static void PlayGhostFireByLevelIndex(int i, bool play)
	{
		// Index i must be 0 to 2, the static array's range.
		ghostFireStatus[i] = play;

		if(instance == null)
		{
			return;
		}

		if(instance.ghostFireArray.Length != 3)
		{
			Debug.LogError("the number of ghost fire is not 3");
			return;
		}

		instance.ghostFireArray[i].SetActive(play);
	}

	
}
