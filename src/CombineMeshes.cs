/*
 * At start, merges every child mesh into a single mesh on this object, with one submesh for each
 * source. It hides the source objects and gives the result the sources' materials in the same
 * order.
 */
using UnityEngine;

public class CombineMeshes : MonoBehaviour
{
	private void Start ()
	{
		MeshRenderer[] meshRenders = this.GetComponentsInChildren<MeshRenderer>();
		Material[] materials = new Material[meshRenders.Length];
		for(int i = 0; i < meshRenders.Length; i++)
		{
			materials[i] = meshRenders[i].sharedMaterial;
		}
		MeshFilter[] meshFilters = this.GetComponentsInChildren<MeshFilter>();
		CombineInstance[] combine = new CombineInstance[meshFilters.Length];
		for(int i = 0; i < meshFilters.Length; i++)
		{
			combine[i].mesh = meshFilters[i].sharedMesh;
			combine[i].transform = meshFilters[i].transform.localToWorldMatrix;
			// If this object has its own MeshFilter, it is hidden here too, which is why it is
			// switched back on below.
			meshFilters[i].gameObject.SetActive(false);
		}
		//将模型的网格信息合二为一
		if (this.transform.GetComponent<MeshFilter>() == null)
		{
			this.transform.gameObject.AddComponent<MeshFilter>();
		}
		this.transform.GetComponent<MeshFilter>().mesh = new Mesh();
		// Passing false keeps one submesh per source, so materials[i] matches submesh i only while
		// the renderer and filter arrays line up in count and order.
		this.transform.GetComponent<MeshFilter>().mesh.CombineMeshes(combine, false);
		this.transform.gameObject.SetActive(true);
		//分别将模型的材质赋给合并后的网格
		if (this.transform.GetComponent<MeshRenderer>() == null)
		{
			this.transform.gameObject.AddComponent<MeshRenderer>();
		}
		this.transform.GetComponent<MeshRenderer>().sharedMaterials = materials;
	}
}
