/*
 * Starts a sequence of TweenData steps, paced by this tweener's own duration. Steps are started
 * but not awaited: a step begins once elapsed time reaches the summed durations of the steps
 * before it.
 */
using UnityEngine;

public class TweenArray : UITweener {
	public TweenData[] tweenArray;
	private int index = 0;

	protected override void OnUpdate( float factor, bool isFinished ) {
		if(factor == 1 && index >= tweenArray.Length)  {
			this.enabled = false;
		}

		if(index == -1 && tweenArray.Length > 0) {
			index++;
			tweenArray[index].Begin();
		}

		float curDurationTime = duration * factor;
		float allDurationTime = 0;
		for(int i = 0; i <= index; i++) {
			allDurationTime += tweenArray[i].duration;
		}
		// Example: step durations 1 and 2, with factor 0.5 of a total duration of 3, give 1.5
		// elapsed. Since 1.5 ≥ 1, step 1 starts and the sum becomes 3.
		while(curDurationTime >= allDurationTime && (index + 1) < tweenArray.Length) {
			index++;
			tweenArray[index].Begin();
			allDurationTime += tweenArray[index].duration;
		}
	}

	static public TweenArray Begin(GameObject go, float duration, params TweenData[] tweens) {
		TweenArray comp = UITweener.Begin<TweenArray>(go, duration);

		comp.index = -1;
		comp.tweenArray = tweens;
		// If the duration is 0 or less, jump to the end
		if(duration <= 0f || tweens.Length <= 0) {
			comp.Sample(1f, true);
			comp.enabled = false;
		}
		return comp;
	}
}
