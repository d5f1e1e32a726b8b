/*
 * Battle trigger placed in a level: once enabled it checks the NPC AI each frame and, when the AI
 * is on the trigger's position, makes the wave spawner spawn immediately and deactivates itself,
 * so it fires once per enable. Without a battle level manager or NPC AI it deactivates at once.
 */
using UnityEngine;

public class TriggerMark : InstanceMark
{
    Vector3 myPos; 

	// Use this for initialization
	void OnEnable () 
    {
        if (LevelManagerBattle.instance == null || LevelManagerBattle.instance.npcAI == null)
        {
            gameObject.SetActive(false);
            return;
        }

        // Taken at enable, so moving the object later does not move the target.
        myPos = transform.position;
	}
	
	// Update is called once per frame
	void Update () 
    {
	    if(LevelManagerBattle.instance.npcAI.IsOnPosition(myPos))
        {
            LevelManagerBattle.instance.waveSpawn.SpawnNow();
            gameObject.SetActive(false);
        }
	}

    void OnDrawGizmos()
    {
        // 70.7 on both axes gives a half-length of about 100, so the two diagonals reach the
        // circle drawn with radius 100.
        Vector3 p1 = new Vector3(70.700005f, 0, -70.700005f);
        Vector3 p2 = new Vector3(-70.700005f, 0, -70.700005f);
        Gizmos.color = Color.white;
        MUtils.DrawRound(transform.position,100f);
        Gizmos.DrawLine(transform.position - p1, transform.position + p1);
        Gizmos.DrawLine(transform.position - p2, transform.position + p2);
    }
}
