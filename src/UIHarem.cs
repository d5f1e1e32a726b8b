/*
 * Empty behaviour whose Start and Update do nothing.
 */
using UnityEngine;

public class UIHarem : MonoBehaviour 
{

	void Start () {
	
	}
	
	void Update () {
	
	}
}
