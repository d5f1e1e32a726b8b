using UnityEngine;

/// <summary>
/// A short text that flies from where it was made to the target point, fades and is destroyed.
/// </summary>
public class UIEquipEnhanceSuccessTips : MonoBehaviour
{
    public UILabel lblTips;
    public float flyTime = 0.8f;

    public void ShowTips(string text, Transform target)
    {
        lblTips.text = text;
        TweenPosition.Begin(gameObject, flyTime, transform.parent.InverseTransformPoint(target.position));
        TweenAlpha.Begin(gameObject, flyTime, 0f);
        TweenFunction.Begin(gameObject, flyTime, OnFlyFinished);
    }

    void OnFlyFinished()
    {
        Destroy(gameObject);
    }
}
