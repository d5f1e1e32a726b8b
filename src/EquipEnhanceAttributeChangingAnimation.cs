/*
 * Plays a staged animation for an attribute change. Signed delta labels fade in, hold, then slide
 * toward the current-value labels while fading out. After that the current values count up to
 * value plus delta, the end callback fires, and a trailer wait runs before the animation goes
 * idle. Play stores the values through ShowValue and starts the state machine. Update then moves
 * through Starting, Holding, Moving, Ending and Trailer, and ChangeStatus resets the shared timer
 * on every switch. animationType picks which storage the steps read: the int fields for Equip, or
 * the float fields with a percent sign for Ornament.
 */
using UnityEngine;

public class EquipEnhanceAttributeChangingAnimation : MonoBehaviour
{
    /// <summary>
    /// ChangeStatus calls it with no arguments, so paras is always empty.
    /// </summary>
    public delegate void AttPlayedEndDelegate(params object[] paras);

    /// <summary>
    /// Equip shows plain numbers and reads the int fields, while Ornament adds "%" and reads the
    /// float fields, so the Play overload used must match this setting.
    /// </summary>
    public enum EmAttributeType
    {
        Equip = 0,
        Ornament = 1,
    }

    public EmAttributeType animationType;

    /// <summary>
    /// Length in seconds of the delta-label fade-in during Starting.
    /// </summary>
    public float startingTime = 0.3f;
    public float startingAlpha = 0.7f;
    public float startingScale = 1.3f;

    /// <summary>
    /// Seconds the delta labels stay fully visible before they start to move.
    /// </summary>
    public float holdingTime = 0.5f;

    /// <summary>
    /// Seconds taken to slide and fade the delta labels during Moving.
    /// </summary>
    public float movingTime = 1.0f;

    /// <summary>
    /// Seconds taken by Ending to count the current-value labels from the old value to old value
    /// plus delta.
    /// </summary>
    public float destScaleColorfyTime = 0.4f;
    public float deststartScale = 1.3f;

    /// <summary>
    /// LvLabel, Att1Label and Att2Label show the signed deltas that fade and move, while the three
    /// *CurValueLabel fields show the values that count up.
    /// </summary>
    public UILabel LvLabel;
    public UILabel Att1Label;
    public UILabel Att2Label;
    /// <summary>
    /// When an anchor is set, SetDeltaLabel places its delta label beside it, offset by the
    /// matching *DeltaAnchorValue, and takes that spot as the label's start position.
    /// </summary>
    public Transform LvDeltaAnchor;
    public Transform Att1DeltaAnchor;
    public Transform Att2DeltaAnchor;
    public int LvDeltaAnchorValue;
    public int Att1DeltaAnchorValue;
    public int Att2DeltaAnchorValue;
    public UILabel LvCurValueLabel;
    public UILabel Att1CurValueLabel;
    public UILabel Att2CurValueLabel;

    /// <summary>
    /// Seconds spent in Trailer after the end callback has fired, before returning to Idle.
    /// </summary>
    public float trailerTime;

    /// <summary>
    /// When false, the delta labels fade out during Moving but stay in place.
    /// </summary>
    public bool enableAttributeDeltaLabelMove = true;

    private enum EmMyStatus
    {
        Idle,
        Starting,
        Holding,
        Moving,
        Ending,
        Trailer,
    }
    EmMyStatus myStatus;
    private float timer;
    private bool isInited = false;
    /// <summary>
    /// Offsets from each delta label to its current-value label, captured once in Init. Moving adds
    /// ratio times this offset to the label's start position.
    /// </summary>
    private Vector3 levelMoveVector;
    private Vector3 att1MoveVector;
    private Vector3 att2MoveVector;
    private Vector3 LvLabelOrgPos;
    private Vector3 Att1LabelOrgPos;
    private Vector3 Att2LabelOrgPos;
    /// <summary>
    /// Int values used by the Equip steps; the float fields below are used by the Ornament steps.
    /// </summary>
    private int LvCurValue;
    private int Att1CurValue;
    private int Att2CurValue;
    private int LvAddValue;
    private int Att1AddValue;
    private int Att2AddValue;

    private float LvCurValueFloat;
    private float Att1CurValueFloat;
    private float Att2CurValueFloat;
    private float LvAddValueFloat;
    private float Att1AddValueFloat;
    private float Att2AddValueFloat;
    AttPlayedEndDelegate aniPlayEndCallback;
    /// <summary>
    /// Inspector toggle: when set, Update plays once with fixed values and the test deltas, then
    /// clears the toggle.
    /// </summary>
    public bool testBtn;
    public int testAtt1;
    public int testLv;
    public int testAtt2;
    public int testMagr;

    /// <summary>
    /// Runs only once. It records where each delta label starts and the vector to its current-value
    /// label, skipping any attribute whose current-value label is null.
    /// </summary>
    void Init()
    {
        if (isInited)
        {
            return;
        }

        if (LvCurValueLabel != null)
        {
            LvLabelOrgPos = LvLabel.transform.position;
            levelMoveVector = LvCurValueLabel.transform.position - LvLabelOrgPos;
        }
        if (Att1CurValueLabel != null)
        {
            Att1LabelOrgPos = Att1Label.transform.position;
            att1MoveVector = Att1CurValueLabel.transform.position - Att1LabelOrgPos;
        }
        if (Att2CurValueLabel != null)
        {
            Att2LabelOrgPos = Att2Label.transform.position;
            att2MoveVector = Att2CurValueLabel.transform.position - Att2LabelOrgPos;
        }

        isInited = true;
    }

    /// <summary>
    /// Drives the state machine one frame at a time. Each step's own duration decides when it hands
    /// over to the next step.
    /// </summary>
    void Update()
    {
        if (testBtn)
        {
            Play(101, 102, 103, testLv, testAtt1, testAtt2, null);
            testBtn = false;
            return;
        }

        // The timer is advanced before each step runs, so a step's last frame sees a timer at or
        // past its duration, and the steps clamp their ratio to 1.
        switch (myStatus)
        {
            case EmMyStatus.Idle:
                break;
            case EmMyStatus.Starting:
                timer += Time.deltaTime;
                Starting();
                if (timer >= startingTime)
                {
                    ChangeStatus(EmMyStatus.Holding);
                }
                break;
            case EmMyStatus.Holding:
                timer += Time.deltaTime;
                if (timer >= holdingTime)
                {
                    ChangeStatus(EmMyStatus.Moving);
                }
                break;
            case EmMyStatus.Moving:
                timer += Time.deltaTime;
                MoveAttributeDeltaLabels();
                if (timer >= movingTime)
                {
                    ChangeStatus(EmMyStatus.Ending);
                }
                break;
            case EmMyStatus.Ending:
                timer += Time.deltaTime;
                Ending();
                if (timer >= destScaleColorfyTime)
                {
                    ChangeStatus(EmMyStatus.Trailer);
                }
                break;
            case EmMyStatus.Trailer:
                timer += Time.deltaTime;
                Trailer();
                if (timer >= trailerTime)
                {
                    ChangeStatus(EmMyStatus.Idle);
                }
                break;
        }
    }

    /// <summary>
    /// Sets up labels and values, then enters Starting. The callback is stored after the state
    /// change and only fires on entering Trailer, so it is in place by then.
    /// </summary>
    public void Play(int lv,int value1, int value2, int lvDelta, int value1Delta, int value2Delta, AttPlayedEndDelegate endCallback)
    {
        if (!isInited)
        {
            Init();
        }

        ShowValue(lv,value1, value2, lvDelta, value1Delta, value2Delta);
        ChangeStatus(EmMyStatus.Starting);
        aniPlayEndCallback = endCallback;
    }

    /// <summary>
    /// Float version of Play, to be used when animationType is Ornament.
    /// </summary>
    public void Play(float lv,float value1, float value2, float lvDelta, float value1Delta, float value2Delta, AttPlayedEndDelegate endCallback)
    {
        if (!isInited)
        {
            Init();
        }

        ShowValue(lv,value1, value2, lvDelta, value1Delta, value2Delta);
        ChangeStatus(EmMyStatus.Starting);
        aniPlayEndCallback = endCallback;
    }

    /// <summary>
    /// Current-value labels get the old value here; Ending later counts them up to old value plus
    /// delta.
    /// </summary>
    public void ShowValue(int lv, int value1, int value2, int lvDelta, int value1Delta, int value2Delta)
    {
        LvCurValue = lv;
        LvAddValue = lvDelta;

        Att1CurValue = value1;
        Att1AddValue = value1Delta;

        Att2CurValue = value2;
        Att2AddValue = value2Delta;
        // Delta labels start fully transparent so that Starting can fade them in.
        float startAlpha = 0.0f;
            //setting own values
        SetAttributeValues(value1,value1Delta, Att1CurValueLabel, Att1Label, ref Att1LabelOrgPos, Att1DeltaAnchor, Att1DeltaAnchorValue, startAlpha);
        SetAttributeValues(value2,value2Delta, Att2CurValueLabel, Att2Label, ref Att2LabelOrgPos, Att2DeltaAnchor, Att2DeltaAnchorValue, startAlpha);
        SetAttributeValues(lv,lvDelta, LvCurValueLabel, LvLabel, ref LvLabelOrgPos, LvDeltaAnchor, LvDeltaAnchorValue, startAlpha);

    }

    public void ShowValue(float lv, float value1, float value2, float lvDelta, float value1Delta, float value2Delta)
    {
        LvCurValueFloat = lv;
        LvAddValueFloat = lvDelta;

        Att1CurValueFloat = value1;
        Att1AddValueFloat = value1Delta;

        Att2CurValueFloat = value2;
        Att2AddValueFloat = value2Delta;
        float startAlpha = 0.0f;
        //setting own values
        SetAttributeValuesFloat(value1, value1Delta, Att1CurValueLabel, Att1Label, ref Att1LabelOrgPos, Att1DeltaAnchor, Att1DeltaAnchorValue, startAlpha);
        SetAttributeValuesFloat(value2, value2Delta, Att2CurValueLabel, Att2Label, ref Att2LabelOrgPos, Att2DeltaAnchor, Att2DeltaAnchorValue, startAlpha);
        SetAttributeValuesFloat(lv, lvDelta, LvCurValueLabel, LvLabel, ref LvLabelOrgPos, LvDeltaAnchor, LvDeltaAnchorValue, startAlpha);
    }
    /// <summary>
    /// Only hides the three delta labels; it does not change the animation state.
    /// </summary>
    public void HideDeltaLabels()
    {
        if (Att1Label != null)
        {
            Att1Label.gameObject.SetActive(false);
        }

        if (Att2Label != null)
        {
            Att2Label.gameObject.SetActive(false);
        }

        if (LvLabel != null)
        {
            LvLabel.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 是否正在播放
    /// </summary>
    /// <returns></returns>
    public bool IsPlaying()
    {
        return myStatus != EmMyStatus.Idle;
    }

    /// <summary>
    /// 强制停止播放
    /// </summary>
    public void Stop()
    {
        // Stops at once without firing the end callback, leaving the labels at whatever alpha,
        // position and text they had.
        myStatus = EmMyStatus.Idle;
    }

    /// <summary>
    /// Switching to the current state does nothing, so the timer is not reset.
    /// </summary>
    private void ChangeStatus(EmMyStatus newStatus)
    {
        if (newStatus == myStatus)
        {
            return;
        }

        timer = 0.0f;
        // Set before the end callback runs, so a Play it calls keeps its own Starting state.
        myStatus = newStatus;

        // Runs the first fade frame straight away with the timer at 0, so the delta labels sit at
        // alpha 0 before the next Update.
        if (newStatus == EmMyStatus.Starting)
        {
            Starting();
        }
        else if (newStatus == EmMyStatus.Trailer)
        {
            // The callback fires once per play, when Ending finishes and before the trailer wait
            // begins.
            if (aniPlayEndCallback != null)
            {
                aniPlayEndCallback();
            }
        }
    }

    /// <summary>
    /// Alpha is timer / startingTime, clamped to 1. With startingTime 0.3 and the timer at 0.15,
    /// alpha is 0.5.
    /// </summary>
    private void Starting()
    {
        float alpha = 1.0f;

        if (timer < startingTime)
        {
            alpha = timer / startingTime;
        }

        // Only labels with a non-zero delta are touched, since SetDeltaLabel hid the others.
        if (animationType == EmAttributeType.Equip)
        {
            if (LvAddValue != 0)
            {
                LvLabel.alpha = alpha;
            }
            if (Att1AddValue != 0)
            {
                Att1Label.alpha = alpha;
            }
            if (Att2AddValue != 0)
            {
                Att2Label.alpha = alpha;
            }
        }
        else
        {
            if (LvAddValueFloat != 0)
            {
                LvLabel.alpha = alpha;
            }
            if (Att1AddValueFloat != 0)
            {
                Att1Label.alpha = alpha;
            }
            if (Att2AddValueFloat != 0)
            {
                Att2Label.alpha = alpha;
            }
        }
    }

    /// <summary>
    /// ratio is timer / movingTime, clamped to 1, and alpha is 1 − ratio. With movingTime 1.0 and
    /// the timer at 0.25, a label is a quarter of the way along its move vector at alpha 0.75.
    /// </summary>
    private void MoveAttributeDeltaLabels()
    {
        float ratio = 1.0f;

        if (timer < movingTime)
        {
            ratio = timer / movingTime;
        }

        float alpha = 1.0f - ratio;

        if (animationType == EmAttributeType.Equip)
        {
            if (LvAddValue != 0)
            {
                if (enableAttributeDeltaLabelMove)
                {
                    LvLabel.transform.position = LvLabelOrgPos + levelMoveVector * ratio;
                }
                LvLabel.alpha = alpha;
            }
            if (Att1AddValue != 0)
            {
                if (enableAttributeDeltaLabelMove)
                {
                    Att1Label.transform.position = Att1LabelOrgPos + att1MoveVector * ratio;
                }
                Att1Label.alpha = alpha;
            }
            if (Att2AddValue != 0)
            {
                if (enableAttributeDeltaLabelMove)
                {
                    Att2Label.transform.position = Att2LabelOrgPos + att2MoveVector * ratio;
                }
                Att2Label.alpha = alpha;
            }
        }
        else
        {
            if (LvAddValueFloat != 0)
            {
                if (enableAttributeDeltaLabelMove)
                {
                    LvLabel.transform.position = LvLabelOrgPos + levelMoveVector * ratio;
                }
                LvLabel.alpha = alpha;
            }
            if (Att1AddValueFloat != 0)
            {
                if (enableAttributeDeltaLabelMove)
                {
                    Att1Label.transform.position = Att1LabelOrgPos + att1MoveVector * ratio;
                }
                Att1Label.alpha = alpha;
            }
            if (Att2AddValueFloat != 0)
            {
                if (enableAttributeDeltaLabelMove)
                {
                    Att2Label.transform.position = Att2LabelOrgPos + att2MoveVector * ratio;
                }
                Att2Label.alpha = alpha;
            }
        }
    }

    /// <summary>
    /// Counts each value up with truncation. Equip example: current 100, delta 25 and ratio 0.5
    /// give 112.5, shown as "112". At ratio 1 it shows 125.
    /// </summary>
    private void Ending()
    {
        float ratio = 1.0f;

        if (timer < destScaleColorfyTime)
        {
            ratio = timer / destScaleColorfyTime;
        }

        if (animationType == EmAttributeType.Equip)
        {
            if (LvAddValue != 0)
            { 
                LvCurValueLabel.text = ((int)(LvCurValue + LvAddValue * ratio)).ToString();
            }

            if (Att1AddValue != 0)
            {
                Att1CurValueLabel.text = ((int)(Att1CurValue + Att1AddValue * ratio)).ToString();
            }

            if (Att2AddValue != 0)
            {
                Att2CurValueLabel.text = ((int)(Att2CurValue + Att2AddValue * ratio)).ToString();
            }
        }
        else
        {
            if (LvAddValueFloat != 0)
            {
                // The float sum is cut to an int before the "%" is added, so 12.3 + 4.6 shows as
                // "16%".
                LvCurValueLabel.text = ((int)(LvCurValueFloat + LvAddValueFloat * ratio)).ToString() + "%";
            }

            if (Att1AddValueFloat != 0)
            {
                Att1CurValueLabel.text = ((int)(Att1CurValueFloat + Att1AddValueFloat * ratio)).ToString() + "%";
            }

            if (Att2AddValueFloat != 0)
            {
                Att2CurValueLabel.text = ((int)(Att2CurValueFloat + Att2AddValueFloat * ratio)).ToString() + "%";
            }
        }
    }

    /// <summary>
    /// Does nothing each frame; Trailer only waits out trailerTime.
    /// </summary>
    private void Trailer()
    {
    }

    /// <summary>
    /// Does nothing when either label is null, so that attribute keeps its previous text and delta
    /// label.
    /// </summary>
    void SetAttributeValues(int attr, int delta, UILabel attLabel, UILabel attrDeltaLabel, ref Vector3 deltaLabelOrgPos, Transform deltaAnchor, int anchorValue, float startAlpha)
    {
        if (attLabel == null || attrDeltaLabel == null)
        {
            return;
        }

        if (animationType == EmAttributeType.Equip)
        {
            attLabel.text = attr.ToString();
        }
        else
        {
            attLabel.text = attr.ToString() + "%";
        }
        SetDeltaLabel(attrDeltaLabel, delta, ref deltaLabelOrgPos, deltaAnchor, anchorValue, startAlpha);
    }

    void SetAttributeValuesFloat(float attr, float delta, UILabel attLabel, UILabel attrDeltaLabel, ref Vector3 deltaLabelOrgPos, Transform deltaAnchor, int anchorValue, float startAlpha)
    {
        if (attLabel == null || attrDeltaLabel == null)
        {
            return;
        }

        if (animationType == EmAttributeType.Equip)
        {
            attLabel.text = attr.ToString();
        }
        else
        {
            attLabel.text = attr.ToString() + "%";
        }
        SetDeltaLabel(attrDeltaLabel, delta, ref deltaLabelOrgPos, deltaAnchor, anchorValue, startAlpha);
    }

    /// <summary>
    /// A zero delta hides the label. A positive delta shows green "+ n" and a negative delta shows
    /// red "- |n|", with "%" added for Ornament.
    /// </summary>
    void SetDeltaLabel(UILabel label, int value, ref Vector3 deltaLabelOrgPos, Transform anchor, int anchorValue, float startAlpha)
    {
        if (label == null)
        {
            return;
        }

        if (value == 0)
        {
            label.gameObject.SetActive(false);

            return;
        }

        label.gameObject.SetActive(true);

        if (value > 0)
        {
            if (animationType == EmAttributeType.Equip)
            {
                label.text = string.Format("+ {0}", value);
            }
            else
            {
                label.text = string.Format("+ {0}%", value);
            }
            label.color = new Color(0.0f, 1.0f, 0.0f);
        }
        else if (value < 0)
        {
            if (animationType == EmAttributeType.Equip)
            {
                label.text = string.Format("- {0}", -value);
            }
            else
            {
                label.text = string.Format("- {0}%", -value);
            }
            label.color = new Color(1.0f, 0.0f, 0.0f);
        }

        // Resets alpha so that every play fades in from startAlpha.
        label.alpha = startAlpha;

        // Moves the label right of the anchor by anchorValue plus half the label's width. Anchor x
        // 100, anchorValue 10 and width 40 give x 130. That world position becomes the label's new
        // start position.
        if (anchor != null)
        {
            Vector2 size = label.localSize;
            Vector3 anchorLocalPos = anchor.localPosition;
            anchorLocalPos.x += anchorValue + size.x * 0.5f;
            label.transform.localPosition = anchorLocalPos;
            deltaLabelOrgPos = label.transform.position;
        }
        else
        {
            // With no anchor, the label goes back to its stored start position, undoing the
            // previous play's move.
            label.transform.position = deltaLabelOrgPos;
        }
    }

    /// <summary>
    /// Same steps as the int version. The delta is written with float formatting, so 2.5 shows as
    /// "+ 2.5".
    /// </summary>
    void SetDeltaLabel(UILabel label, float value, ref Vector3 deltaLabelOrgPos, Transform anchor, int anchorValue, float startAlpha)
    {
        if (label == null)
        {
            return;
        }

        if (value == 0.0f)
        {
            label.gameObject.SetActive(false);

            return;
        }

        label.gameObject.SetActive(true);

        if (value > 0.0f)
        {
            if (animationType == EmAttributeType.Equip)
            {
                label.text = string.Format("+ {0}", value);
            }
            else
            {
                label.text = string.Format("+ {0}%", value);
            }
            label.color = new Color(0.0f, 1.0f, 0.0f);
        }
        else if (value < 0.0f)
        {
            if (animationType == EmAttributeType.Equip)
            {
                label.text = string.Format("- {0}", -value);
            }
            else
            {
                label.text = string.Format("- {0}%", -value);
            }
            label.color = new Color(1.0f, 0.0f, 0.0f);
        }

        label.alpha = startAlpha;

        if (anchor != null)
        {
            Vector2 size = label.localSize;
            Vector3 anchorLocalPos = anchor.localPosition;
            anchorLocalPos.x += anchorValue + size.x * 0.5f;
            label.transform.localPosition = anchorLocalPos;
            deltaLabelOrgPos = label.transform.position;
        }
        else
        {
            label.transform.position = deltaLabelOrgPos;
        }
    }
}
