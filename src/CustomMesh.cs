/*
 * At Start, builds a quad in the XZ plane on this object's MeshFilter, with x from -0.5 to 0.5 and
 * z from 0 to 1. The quad has white vertex colors, and its renderer neither casts nor receives
 * shadows.
 */
using UnityEngine;

public class CustomMesh : MonoBehaviour 
{
	MeshFilter meshFilter;
	MeshRenderer meshRenderer;
	Mesh mesh;
	
	public Vector3[] vertices;
	public int[] indices;
	public Vector2[] uvs;
	public Color[] colors;

	public bool useUV2;
	public Vector2[] uvs2;

	void Start()
	{
		meshFilter = GetComponent<MeshFilter>();
		meshRenderer = GetComponent<MeshRenderer>();

		meshRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		meshRenderer.receiveShadows = false;

		meshFilter.mesh = mesh = new Mesh();

		CreateXZPlane();
	}

	void CreateXZPlane()
	{
		// Any arrays set in the inspector are replaced here.
		vertices = new Vector3[4];
		uvs = new Vector2[4];
		uvs2 = new Vector2[4];
		colors = new Color[4];
		indices = new int[6];
		
		// indices
		indices[0] = 0;
		indices[1] = 1;
		indices[2] = 2;
		// Both triangles wind clockwise when seen from +Y, so the quad's front faces up.
		indices[3] = 1;
		indices[4] = 0;
		indices[5] = 3;
		
		// vertices
		vertices[0] = new Vector3( -0.5f, 0, 0f );
		vertices[1] = new Vector3( 0.5f, 0, 1f );
		vertices[2] = new Vector3( 0.5f, 0, 0f );
		vertices[3] = new Vector3( -0.5f, 0, 1f );
		
		// colors
		colors[0] = Color.white;
		colors[1] = Color.white;
		colors[2] = Color.white;
		colors[3] = Color.white;

		// uv
		uvs[0] = Vector2.zero;
		// u follows x and v follows z, so the texture spans the quad exactly once.
		uvs[1] = Vector2.one;
		uvs[2] = Vector2.right;
		uvs[3] = Vector2.up;
		
		// mesh
		mesh.name = "CustomQuad";
		mesh.vertices = vertices;
		mesh.uv = uvs;
		// useUV2 is read only at Start, and uvs2 keeps its default zero values.
		if( useUV2 )
		{
			mesh.uv2 = uvs2;
		}
		mesh.colors = colors;
		mesh.triangles = indices;
	}
}
