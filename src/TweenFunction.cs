/*
 * A UITweener that calls a delegate once its tween reaches the end, when factor reaches 1.
 */
using UnityEngine;

public class TweenFunction : UITweener {

	private bool isFuncExcute = false;

	public delegate void handlefunc();
	public handlefunc func;

	protected override void OnUpdate( float factor, bool isFinished ) {
		if(factor >= 1) {
			if(this.isFuncExcute) {
				return;
			}
			func();
		}
	}

	static public TweenFunction Begin(GameObject go, float duration, handlefunc func)  {
		TweenFunction comp = UITweener.Begin<TweenFunction>(go, duration);
		// Assigned before Sample, so a zero or negative duration calls func during Begin.
		comp.func = func;

		// If the duration is 0 or less, jump to the end
		if( duration <= 0 ) {
			comp.Sample(1f, true);
			comp.enabled = false;
		}
		return comp;
	}
}
