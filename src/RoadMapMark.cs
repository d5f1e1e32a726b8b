using UnityEngine;

/// <summary>
/// A piece of ground map: a one-unit square on the x/z plane, centred on the mark and sized by its
/// scale, drawn in the ground render queue.
/// </summary>
public class RoadMapMark : InstanceMark
{
    public void InitMesh()
    {
        MeshFilter meshFilter = GetComponent<MeshFilter>();
        if (meshFilter == null)
        {
            meshFilter = gameObject.AddComponent<MeshFilter>();
        }
        if (GetComponent<MeshRenderer>() == null)
        {
            gameObject.AddComponent<MeshRenderer>();
        }

        Mesh mesh = new Mesh();
        mesh.name = "RoadMap";
        mesh.vertices = new Vector3[] { new Vector3(-0.5f, 0, -0.5f), new Vector3(-0.5f, 0, 0.5f), new Vector3(0.5f, 0, 0.5f), new Vector3(0.5f, 0, -0.5f) };
        mesh.uv = new Vector2[] { Vector2.zero, Vector2.up, Vector2.one, Vector2.right };
        mesh.triangles = new int[] { 0, 1, 2, 0, 2, 3 };
        meshFilter.mesh = mesh;
    }

    public void SetRenderQueue()
    {
        SetRenderQueue(DEFAULT_RENDER_QUEUE);
    }
}
