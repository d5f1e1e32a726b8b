/*
 * Keeps the most recently awakened instance in a static field and clears it when that object is
 * destroyed.
 */
using UnityEngine;

public class AttackManager : MonoBehaviour 
{
	static private AttackManager Instance;
	
	void Awake () 
	{
		Instance = this;
	}
	
	void OnDestroy()
	{
		Instance = null;
	}
	
	static public AttackManager GetInstance()
	{
		return Instance;
	}
}
