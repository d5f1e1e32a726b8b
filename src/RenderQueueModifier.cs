/*
 * Applies renderQueue to this object's renderer, its children's renderers, or both, whenever the
 * field differs from the last value applied, so a change made at runtime takes effect on the next
 * frame.
 */
using UnityEngine;

public class RenderQueueModifier : MonoBehaviour
{
	public int renderQueue = 3000;
	public bool includeChilds;
	public bool includeSelf;

	int curRnederQueue;

	void Update()
	{
		// curRnederQueue starts at 0, so the default 3000 is applied on the first frame, while a
		// value of 0 would never be applied.
		if (curRnederQueue != renderQueue)
		{
			if (includeSelf)
			{
				ModifySelf(renderQueue);
			}
			if (includeChilds)
			{
				ModifyChilds(renderQueue);
			}
			curRnederQueue = renderQueue;
		}
	}

	void ModifySelf(int rq)
	{
		Renderer render = this.GetComponent<Renderer>();
		if (render == null)
		{
			Debug.LogError(string.Format("gameobject [{0}] has no MeshRender", this.name));
			return;
		}
		// Renderer.material gives this renderer its own material instance, so other objects
		// sharing the material are unaffected.
		render.material.renderQueue = rq;
	}

	void ModifyChilds(int rq)
	{
		// The result includes this object's own renderer and skips inactive children.
		Renderer[] renders = this.GetComponentsInChildren<Renderer>();
		if (renders.Length == 0)
		{
			Debug.LogError(string.Format("gameobject [{0}] has no childs with MeshRender", this.name));
			return;
		}
		foreach (var item in renders)
		{
			item.material.renderQueue = rq;
		}
	}
}
