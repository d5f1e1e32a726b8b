using UnityEngine;

/// <summary>
/// Flies moveObject from where it is to the target in duration seconds, then hides it, puts it
/// back and calls the finish callback.
/// </summary>
public class MoveToTargetAnimation : MonoBehaviour
{
    public Transform moveObject;
    public Transform target;
    public float duration = 0.5f;

    private VoidDelegate onFinished;
    private Vector3 startPosition;
    private float playTime = -1f;

    public void Play(VoidDelegate finished = null)
    {
        onFinished = finished;
        startPosition = moveObject.position;
        moveObject.gameObject.SetActive(true);
        playTime = 0f;
    }

    void Update()
    {
        if (playTime < 0f)
        {
            return;
        }
        playTime += Time.deltaTime;
        float t = Mathf.Clamp01(playTime / duration);
        moveObject.position = Vector3.Lerp(startPosition, target.position, t);
        if (t < 1f)
        {
            return;
        }
        playTime = -1f;
        moveObject.gameObject.SetActive(false);
        moveObject.position = startPosition;
        if (onFinished != null)
        {
            onFinished();
        }
    }
}
