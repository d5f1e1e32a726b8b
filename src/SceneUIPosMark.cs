using UnityEngine;

/// <summary>
/// A place in the scene that a piece of scene UI follows, found by id.
/// </summary>
public class SceneUIPosMark : MonoBehaviour
{
    public int id;
}
