/*
 * Describes one step for TweenArray: a target GameObject, a duration, and a Begin that starts the
 * matching NGUI tween on that object.
 */
using UnityEngine;

public abstract class TweenData {
	public GameObject go;
	public float duration;

	public abstract void Begin();
}

public class TweenRotationData : TweenData {
	public Quaternion rot;

	public TweenRotationData(GameObject go, float duration, Quaternion rot) {
		this.go = go;
		this.duration = duration;

		this.rot = rot;
	}

	public override void Begin() {
		TweenRotation.Begin(this.go, this.duration, this.rot);
	}
}

public class TweenPositionData : TweenData {
	public Vector3 desPos;

	public TweenPositionData(GameObject go, float duration, Vector3 positon) {
		this.go = go;
		this.duration = duration;

		this.desPos = positon;
	}

	public override void Begin() {
		TweenPosition.Begin(this.go, this.duration, this.desPos);
	}
}

public class TweenFunctionData : TweenData {
	public TweenFunction.handlefunc func;

	public TweenFunctionData(GameObject go, float duration, TweenFunction.handlefunc func) {
		this.go = go;
		this.duration = duration;

		this.func = func;
	}

	/// <summary>
	/// Calls func at once; go and duration are unused here, though TweenArray still counts duration
	/// when timing the next step.
	/// </summary>
	public override void Begin() {
		this.func();
	}
}
