using UnityEngine;

/// <summary>
/// A road point of a path, in the order of its path's children; pointSize is the radius it is
/// drawn with in the editor.
/// </summary>
public class PathPointMark : MonoBehaviour
{
    public float pointSize = 10f;
}
