/*
 * Unity component that stores itself in static _instance on Awake and holds a GameObject list.
 */
using UnityEngine;
using System.Collections.Generic;

public class StaticDataCenterMgr : MonoBehaviour
{
	public static StaticDataCenterMgr _instance;

	public List<GameObject> dataCenterList;

	void Awake()
	{
		_instance = this;
	}
}
