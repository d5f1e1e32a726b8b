/*
 * Controls one main-city function button. It decides from role, charge and activity data whether
 * the button's function is available, reacts to clicks, and animates the button's own flights
 * between positions. FunctionBtnGroupCtrl owns the layout: it reads isFunctionEnabled, isShowed
 * and isAlwaysShow, calls IsEnabled to refresh them, and calls FlyTo when folding or unfolding.
 * FixedUpdate then advances the flight each physics step until it ends.
 */
using UnityEngine;
using FengBao_StaticData;

/// <summary>
/// 挂在每个功能按键上
/// </summary>
public class FunctionBtnCtrl : MonoBehaviour
{
    public const float flyDuration = 0.5f;
	public int functionID;
    public EmFunctionBtnName btnName; //按钮名称
    public bool isAlwaysShow; //是否永远显示，不受其它因素影响
    public bool isFunctionEnabled; //对应的功能是否开启 
    /// <summary>
    /// Kept apart from isFunctionEnabled, so the group can hide an available button by clearing
    /// only this flag; isAlwaysShow overrides both flags.
    /// </summary>
    public bool isShowed; //按钮是否显示

    public FunctionBtnGroupCtrl group; //自己所属的组
    public EventDelegate clickHandle; //自己被点击的时候的事件应答器

    //以下是飞行动作用到的数据
    public Vector3 flyTarget;
    public float flyStartTime;
    public bool flying;
    /// <summary>
    /// Active state applied when the flight ends; false makes a folded button disappear at the fold
    /// point.
    /// </summary>
    bool visibleAtEnd;


    void Start()
    {
        // The lookup starts at the parent, so a group component on this same object is not picked
        // up.
        if (group == null)
        {
            group = transform.parent.GetComponentInParent<FunctionBtnGroupCtrl>();
        }

        // Clicks are handled by OnClick below; an attached UIButton is only reported as an error,
        // not removed.
        if (gameObject.GetComponent<UIButton>() != null)
        {
            Debug.LogError(gameObject.name + " has UIButton");
        }
    }

    void FixedUpdate()
    {
        if (flying)
        {
            Fly();
        }
    }

    /// <summary>
    /// 根据当前玩家信息是否可以开启按钮功能
    /// </summary>
    /// <returns></returns>
    public bool IsEnabled()
    {
        bool bEnabled = false;

        // FisrtRecharge and Recharge are complementary: until the first-charge status is
        // ReceivedGift only the first-recharge button is available, and afterwards only the
        // recharge one. Recharge does not check whether its function is opened.
        switch ((EmFunctionID)functionID)
        {
            //首充
            case EmFunctionID.FisrtRecharge:
                if (RoleDataCenter.IsFunctionOpened(this.functionID)) {
                    bEnabled = ChargeDataCenter.GetFirstChargeStatus() != (int)EmFirstChargeStatus.ReceivedGift;
                } else {
                    bEnabled = false;
                }
                break;
            // 充值
            case EmFunctionID.Recharge:
                bEnabled = ChargeDataCenter.GetFirstChargeStatus() == (int)EmFirstChargeStatus.ReceivedGift;
                break;
            // 活动
            case EmFunctionID.OperationActivity:
                bEnabled = OperationActivityDataCenter.IsOperationVisiable();
                break;

            case EmFunctionID.Betting:
                bEnabled = !BettingLogic.IsAcivityEnd() && RoleDataCenter.IsFunctionOpened(this.functionID);
                break;

            case EmFunctionID.LimitRecuritHero:
                bEnabled = OperationActivityDataCenter.IsActivityOpen(ActivityType.LIMIT_RECRUIT)
                            && RoleDataCenter.IsFunctionOpened(this.functionID); //根据活动是否开启和功能是否开启判断了
                break;

            case EmFunctionID.LvRedPacket:
                bEnabled = OperationActivityDataCenter.isOpenLvRedPacket && RoleDataCenter.IsFunctionOpened(functionID);
                break;

            case EmFunctionID.StarPacket:
                bEnabled = OperationActivityDataCenter.IsActivityOpen(ActivityType.STAR_PACKET) && RoleDataCenter.IsFunctionOpened(functionID);
                break;

            case EmFunctionID.SendRedPacket:
                bEnabled = OperationActivityDataCenter.IsActivityOpen(ActivityType.SEND_PACKET) && RoleDataCenter.IsFunctionOpened(functionID);
                break;
            case EmFunctionID.Activity:
                bEnabled = OperationActivityDataCenter.IsShowActivityBtn(functionID);
                break;

            case EmFunctionID.SignIn:
                bEnabled = RoleDataCenter.IsFunctionOpened(functionID);

                // Besides deciding availability, this case refreshes the sign-in icon, so calling
                // IsEnabled has a side effect on that component.
                MainCityUIPanelSigninBtn signin = this.GetComponent<MainCityUIPanelSigninBtn>();
                signin.SetIcon();
                break;
            default:
                bEnabled = RoleDataCenter.IsFunctionOpened(functionID);
                break;
        }

        return bEnabled;
    }

    public void FlyTo(Vector3 position, bool bvisible)
    {
        // Real time is used, so the flight runs at the same speed when Time.timeScale changes.
        flyStartTime = Time.realtimeSinceStartup;
        flyTarget = position;
        flying = true;
        visibleAtEnd = bvisible;
    }

    void Fly()
    {
        float flyTime = Time.realtimeSinceStartup - flyStartTime;
        // Each step lerps from the current position rather than the start, so the motion eases
        // out; for example, at 0.25 s the button covers half of the remaining distance.
        transform.localPosition = Vector3.Lerp(transform.localPosition, flyTarget, flyTime / flyDuration);
        // The flight ends once more than 0.3 s have passed, while the lerp factor is still about
        // 0.6, and the object's active state is then set.
        if (flyTime > 0.3f)
        {
            gameObject.SetActive(visibleAtEnd);
            flying = false;
        }
    }

    void OnClick()
    {
        // Opened functions run the click handler; otherwise the template's localized click tip is
        // shown, with fixed fallback text when no template exists.
        if(RoleDataCenter.IsFunctionOpened(this.functionID)) {
            clickHandle.Execute();
        }
        else {
            NewFunctionTemplateVO data = NewFunctionTemplateVODataCenter.GetTemplateVO(this.functionID);
            if(data != null) {
                UIPopTipsManager.PopText(StormLocalization.Get(data.clickTips));
            }
            else {
                UIPopTipsManager.PopText("function is not open");
            }
        }

        // Plays in both branches.
        AudioMgr.PlaySound(200001);
    }
}
