/*
 * Unity component base whose virtual CreateArray, Init and Clear do nothing; CreateArray returns
 * null.
 */
using UnityEngine;

public class StaticDataCenterBase : MonoBehaviour
{
	public virtual object[] CreateArray(int arrayNum)
	{
		return null;
	}

	public virtual void Init()
	{
	}

	public virtual void Clear()
	{
	}
}
