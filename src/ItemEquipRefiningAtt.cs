using UnityEngine;

/// <summary>
/// One refined attribute of an equipment on the refining panel: its name, the value refined so far
/// against its limit for the refine grade, and the rolled change not yet kept.
/// </summary>
public class ItemEquipRefiningAtt : MonoBehaviour
{
    public UILabel lblAtt;
    public UILabel lblValue;
    public UILabel lblChange;
    public UISlider progress;
    public TweenScale valueTween;
    public UIParticleEffect successEffect;

    // Shows the row (the refining page hides its rows until the piece's refining is known); whether the value has reached
    // its limit.
    public bool SetData(int valueType, int curValue, int limit, int changeValue, int grade, bool noChange)
    {
        gameObject.SetActive(true);
        // The grade's stage raises the limit by its percentage.
        SuccinctslimitTemplateVO stage = SuccinctslimitTemplateVODataCenter.GetTemplateVO(grade, false);
        if (stage != null)
        {
            limit = (int)(limit * (1 + StaticDataCenter.GetPercent(stage.succinctStagelimit)));
        }
        lblAtt.text = StormLocalization.Get("EquipRefineType" + valueType) + ":";
        lblValue.text = curValue + "/" + limit;
        progress.value = limit > 0 ? (float)curValue / limit : 1f;
        lblChange.gameObject.SetActive(!noChange);
        lblChange.text = changeValue >= 0 ? "[00ff00]+" + changeValue + "[-]" : "[ff0000]" + changeValue + "[-]";
        return curValue >= limit;
    }

    public void PlaySuccessAnimation()
    {
        valueTween.ResetToBeginning();
        valueTween.PlayForward();
    }

    public void PlayRefineSuccessEffect()
    {
        successEffect.Play();
    }
}
