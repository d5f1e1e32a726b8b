/*
 * Shows one world boss buff entry: its localized name and description, an icon tinted white when
 * the buff is held and gray when not, the triggering player's nickname and VIP level, and a live
 * countdown. SetBuffData sets the initial state. Update then recomputes the remaining time every
 * frame from shared WorldBossDataCenter values until it reaches zero and switches to the ended
 * view.
 */
using UnityEngine;

public class WorldBossBuffItem : MonoBehaviour
{
    public UILabel lblBuffName;
    public UIVIPCtrl vipCtrl;
    public UILabel lblBuffEffectDes;

    public UIImageCtrl imgBuffIcon;

    public GameObject objBuffTriggerplayer;
    public UILabel lblBuffTriggerplayer;

    public UILabel lblBuffTriggerCD;
    public GameObject objBuffTriggerCD;
    public GameObject objBuffTriggerCDEnd;

    [HideInInspector]
    public float leftCDTime;
    [HideInInspector]
    public bool isBuffTriggered;

    void Update()
    {
        if (gameObject.activeInHierarchy && leftCDTime > 0)
        {
            // The remaining time is lastUpdateBossCDTime minus the current real time plus
            // getbuffsurplustime divided by 1000. Example: 100 - 130 + 60000/1000 gives 30.
            leftCDTime = WorldBossDataCenter.lastUpdateBossCDTime - Time.realtimeSinceStartup + WorldBossDataCenter.worldBossInfo.getbuffsurplustime / 1000;
           
            lblBuffTriggerCD.text = MUtils.GetTimeString(leftCDTime);
            //CD结束
            if (leftCDTime <= 0)
            {
                leftCDTime = -1;
                objBuffTriggerCD.SetActive(false);
                objBuffTriggerCDEnd.SetActive(true);
            }
        }
    }
    /// <summary>
    /// triggerCD is used only for its sign: zero or less goes straight to the ended view; otherwise
    /// the time is taken from the shared boss data.
    /// </summary>
    public void SetBuffData(int buffID, long triggerCD, BossRole buffrole, bool isHaveBuff)
    {
        if (triggerCD <= 0)
        {
            leftCDTime = -1;
            objBuffTriggerCD.SetActive(false);
            objBuffTriggerCDEnd.SetActive(true);
        }
        else
        {
            objBuffTriggerCD.SetActive(true);
            objBuffTriggerCDEnd.SetActive(false);

            leftCDTime = WorldBossDataCenter.lastUpdateBossCDTime - Time.realtimeSinceStartup + WorldBossDataCenter.worldBossInfo.getbuffsurplustime / 1000;
            // The shared values can already be expired, so the ended view is applied here too and
            // Update never starts counting.
            if (leftCDTime <= 0)
            {
                leftCDTime = -1;
                objBuffTriggerCD.SetActive(false);
                objBuffTriggerCDEnd.SetActive(true);
            }
        }

        isBuffTriggered = isHaveBuff;

        SkillBuffTemplateVO vo = SkillBuffTemplateVODataCenter.GetTemplateVO(buffID,true);
        if (vo != null)
        {
            lblBuffName.text = StormLocalization.Get(vo.nameId);
            lblBuffEffectDes.text = StormLocalization.Get(vo.descId);
        }

        if (isHaveBuff)
        {
            //属性增幅利用Sprite的Color属性，给buff图标染成白色
            imgBuffIcon.SetColor(Color.white);
        }
        else
        {
            imgBuffIcon.SetColor(Color.gray);
        }

        // The trigger-player row is hidden when the nickname is null or empty.
        objBuffTriggerplayer.SetActive(!string.IsNullOrEmpty(buffrole.nickname));
        lblBuffTriggerplayer.text = buffrole.nickname;

        vipCtrl.SetVIP(buffrole.vip);
    }

    public void OnIconClicked()
    {
        // Clicking a buff that is not held shows a tip with the const worldbossbufftime divided by
        // 1000 and formatted as a time.
        if (!isBuffTriggered)
        {
            UIPopTipsManager.PopText(string.Format(StormLocalization.Get("只有在boss刷新后的{0}时间内击杀可触发"),MUtils.GetTimeString(StaticDataCenter.GetConstVO().worldbossbufftime/1000)),true, "ffffff");
        }
    }

    public void OnCloseClicked()
    {
        gameObject.SetActive(false);
    }
}
