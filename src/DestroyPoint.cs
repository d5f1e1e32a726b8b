/*
 * MonoBehaviour with only an empty constructor and no fields or behaviour.
 */
using UnityEngine;

public class DestroyPoint : MonoBehaviour 
{
	public DestroyPoint()
	{
	}
}
