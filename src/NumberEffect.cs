/*
 * Animates a label counting toward numValue. Setting the value starts the count from the previous
 * target, and on each frame Update steps the shown value by an amount that shrinks as the gap
 * shrinks, then writes it with lastStr appended.
 */
using UnityEngine;

public class NumberEffect : MonoBehaviour
{
	UILabel _numberLabel;
	UILabel numberLabel
	{
		get
		{
			if(null == _numberLabel)
			{
				_numberLabel = GetComponent<UILabel>();
			}
			return _numberLabel; 
		}
	}
	public enum EffectType
	{
		PlusAndMinuse = 0,	//朝最大值与最小值增减
	}

	public EffectType effectType = EffectType.PlusAndMinuse;

	public float myValue = -1;
	private bool markedAsChanged = true;
	public float targetValue = -1;
	private float curNumValue = -1;

	public string lastStr = string.Empty;

	public float numValue
	{
		get { return targetValue; }

		set
		{
			if (targetValue == value)
				return;

			// The count restarts from the old target, not from the value shown partway through a
			// count.
			curNumValue = targetValue;

			targetValue = value;
			markedAsChanged = true;
			
		}
	}

	void Update()
	{
		if (markedAsChanged) 
		{
			if (curNumValue == targetValue)
			{
				markedAsChanged = false;
			}
			else
			{
				float add = 1;
				float dif = Mathf.Abs(curNumValue - targetValue);

				if (dif > 10000000)
				{
					add = 6996939f;
				}
				else if (dif > 1000000)
				{
					add = 696928f;
				}
				else if (dif > 100000)
				{
					add = 67987f;
				}
				else if (dif > 10000)
				{
					add = 6696f;
				}
				else if (dif > 1000)
				{
					add = 695f;
				}
				else if (dif > 100)
				{
					add = 64f;
				}
				else if (dif > 10)
				{
					add = 8f;
				}

				if(curNumValue < targetValue)
				{
					curNumValue += add;
				}
				else if (curNumValue > targetValue)
				{
					curNumValue -= add;
				}
				// Snaps to the exact target once both have the same whole part: counting from 0
				// toward 5.5, steps of 1 reach 5 and then snap to 5.5.
				if (Mathf.Floor(curNumValue) == Mathf.Floor(targetValue))
				{
					curNumValue = targetValue;
				}

				numberLabel.text = curNumValue.ToString() + lastStr;
			}
		}
	}
}
