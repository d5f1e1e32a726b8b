using UnityEngine;

public class PvpPanelStart : UIPanelCtrlBase {
    public const float FLY_EFFECT_TIME = 0.3f;
    public const float VS_EFFECT_TIME = 1.2f;

    public GameObject goVS;
    public PvpPanelStartInfo leftInfo;
    public PvpPanelStartInfo rightInfo;

    #region PRIVATE FIELDS.
    private float vsTimer;
    private bool needUpdate;
    #endregion


    // Init panel as open.
    protected override void _OnOpen(params object[] obj) {
        Init();
    }

    // Init panel...
    public void Init() {
        needUpdate = true;

        goVS.SetActive(false);

        // Each side recomputes its own fightCap only inside its Init call, so both sides are
        // initialised once first to bring fightCap up to date before the "first" mark is decided.
        leftInfo.Init(PvpDataCenter.leftInfo, false);
        rightInfo.Init(PvpDataCenter.rightInfo, false);
        leftInfo.Init(PvpDataCenter.leftInfo, leftInfo.fightCap >= rightInfo.fightCap);
        // Both sides now hold the fightCap of the current match, so the comparison is consistent.
        rightInfo.Init(PvpDataCenter.rightInfo, leftInfo.fightCap < rightInfo.fightCap);

        PlayFly();
    }

    // Play the anim that make left part and right part flying in.
    private void PlayFly() {
        // Each side starts 400 units outside its resting position (left further left, right
        // further right) and slides back to where it was placed in the editor.
        Vector3 pos = leftInfo.transform.localPosition;
        pos.x -= 400f;
        UIAnimCenter.StartAnim(GetInstanceID(), leftInfo.transform, pos, leftInfo.transform.localPosition, CurveMethod.Pos_Linear, FLY_EFFECT_TIME);

        pos = rightInfo.transform.localPosition;
        pos.x += 400f;
        // Only the right-hand slide calls PlayVs on finish, so the VS object appears once both
        // slides, which share the same duration, are done.
        UIAnimCenter.StartAnim(GetInstanceID(), rightInfo.transform, pos, rightInfo.transform.localPosition, CurveMethod.Pos_Linear, FLY_EFFECT_TIME, PlayVs);

        // 0.3 + 1.2 = 1.5 seconds keeps the timer running until PlayVs resets it to
        // VS_EFFECT_TIME, so the panel cannot close before the VS effect starts.
        vsTimer = FLY_EFFECT_TIME + 1.2f; // Time of flying + delay.
    }

    // Play the VS anim.
    public void PlayVs() {
        vsTimer = VS_EFFECT_TIME;

        goVS.SetActive(true);
    }

    // Update.
    private void Update() {
        // UpdateAnim runs before the loading check, so the timer keeps counting down while
        // loading; the panel closes on the first frame after loading ends once the timer has
        // expired.
        if (needUpdate && UpdateAnim() && !LoadingManager.IsLoading()) {
            StartScreenOver();
            this.CloseClick();
        }
    }

    /// <summary>
    /// Update the anim.
    /// </summary>
    /// <returns>Over or not.</returns>
    public bool UpdateAnim() {
        if (vsTimer > 0f) {
            vsTimer -= Time.deltaTime;
            return false;
        }

        return true;
    }

    // Start Screen Over.
    private void StartScreenOver() {
        // Cleared first so StartScreenOver and CloseClick fire only once, even if Update runs
        // again before the panel is gone.
        needUpdate = false;
        LevelManagerPVP.instance.StartScreenOver();
    }
}
