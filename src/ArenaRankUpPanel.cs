/*
 * Shows the arena rank-up result. On open it fills the player's and the opponent's portraits,
 * levels and ranks from the data centers and plays the rank effect. When
 * ArenaDataCenter.breakRecordAward is set, it also hooks BreakOutBeatIn to the end of the panel
 * animation. That chain scales the break-record root in and plays its effect 0.2 seconds later; if
 * the award has diamonds above zero, it then types the award tip into labeltitle one character at
 * a time. Both close paths grant the award through ShowReward, which clears breakRecordAward so
 * the award is only shown once.
 */
using System.Collections;
using UnityEngine;

public class ArenaRankUpPanel : UIPanelCtrlBase
{
    public HeroPortraitCtrl enemyInfoCtrl;    //对手头像
    public UILabel labelEnemyLv;              //对手等级

    public UILabel labelEnemyRank;            //对手排名
    public HeroPortraitCtrl myInfoCtrl;       //自己头像
    public UILabel labelMyLv;                 //自己等级

    public UILabel labelMyRank;               //自己排名
    public GameObject breakOutObj;            //突破那哥们的ui根组件
    public UILabel oldLabelMyLv;           //动画开始默认是自己排名

    public UIParticleEffect rankEffect;
    public UIParticleEffect rankBreakEffect;
    public UILabel labeltitle;
    public float exchangeFinishDelay = 0.3F;  //exchange的动画完成时的延迟时间
    protected override void _OnOpen(params object[] obj)
    {
        labeltitle.text = StormLocalization.Get("ArenabreakRecordRankUp");
        //我的头像
        RoleInfoBean myRoleInfoBean = RoleDataCenter.roleInfoData.roleInfoBean;
        myInfoCtrl.heroIcon.SetImage(myRoleInfoBean.image);
        myInfoCtrl.heroName.text = myRoleInfoBean.name;
        myInfoCtrl.heroPower.text = RoleDataCenter.roleInfoData.roleInfoBean.fightpower.ToString();
        labelMyRank.text = ArenaDataCenter.GetMyRank().ToString();         //自己q前的排名
        labelMyLv.text = "Lv." + myRoleInfoBean.lv;                        //自己的等级

        //敌对的头像
        enemyInfoCtrl.heroIcon.SetImage(ArenaDataCenter.pvpEnemyImage);
        enemyInfoCtrl.heroName.text = PvpDataCenter.rightInfo.name;
        enemyInfoCtrl.heroPower.text = PvpDataCenter.enemyPower.ToString();
        // The enemy rank label and oldLabelMyLv below both show enemyRank plus rankUp; for
        // example, enemyRank 50 and rankUp 20 show 70.
        labelEnemyRank.text = ((PvpDataCenter.enemyRank + ArenaDataCenter.rankUp).ToString());
        labelEnemyLv.text = "Lv." + PvpDataCenter.rightInfo.level;         //敌对的等级
        oldLabelMyLv.text = ((PvpDataCenter.enemyRank + ArenaDataCenter.rankUp).ToString());

        StartAnimating();

        //突破那哥们开始动画是在OnOpen里
        //显示突破的红点,这里出现，而不是在展板对象里，是为了关闭一次，红点才会消失，消失后才会有（其当做是只show出来一次）
        if (ArenaDataCenter.breakRecordAward != null)
        {
            RedPointManager.GetInstance().RewardShopCanBuy(ArenaDataCenter.breakRecordAward);
        }
        // Hidden on every open, so the break-record root only appears through BreakOutBeatIn.
        breakOutObj.SetActive(false);
        if (ArenaDataCenter.breakRecordAward != null)
        {
            // Set only when an award exists and cleared in _OnClose, so a later open without an
            // award does not replay the break-record chain.
            animMgr.playOverCallBack = BreakOutBeatIn;      //动画播放完成。
        }
    }

    protected override void _OnClose()
    {
        // Cancels a BreakOutEffect still pending from the Invoke in BreakOutBeatIn.
        CancelInvoke();
        rankEffect.Stop(false);
        rankBreakEffect.Stop(false);
        animMgr.playOverCallBack = null;
        // Stopping by name works here because the coroutine is started with the string overload of
        // StartCoroutine.
        StopCoroutine("continueToShowContent");
    }

    private void StartAnimating()
    {
        rankEffect.Play();
        AudioMgr.PlaySound(200013);
    }

    //突破得  要  出现   动画
    private void BreakOutBeatIn()
    {
        breakOutObj.SetActive(true);
        UIAnimCenter.StartAnim(GetInstanceID(), breakOutObj.transform, Vector3.one* 10, Vector3.one, CurveMethod.Scale_EastIn, 0.3F, null);
        // The effect starts 0.2 seconds in, while the 0.3-second scale from 10x down to 1x is
        // still running.
        Invoke("BreakOutEffect", 0.2F);
    }
    //突破  得    突破动画
    private void BreakOutEffect()
    {
        rankBreakEffect.Play(0.6f, delegate { 
            if (ArenaDataCenter.breakRecordAward != null)
            {
                if (ArenaDataCenter.breakRecordAward.diamond > 0)//  继续显示   信息
                {
                  StartCoroutine("continueToShowContent");
                }
            }
        });
 
    }

    //逐字显示  UILabel labeltitle 的文本
    IEnumerator continueToShowContent()
    {
        int temp = 0;
        string tempStr = string.Format(StormLocalization.Get("ArenabreakRecordAwardTips"), ArenaDataCenter.breakRecordAward.diamond);
        // Each pass reveals one more character and then waits 0.1 seconds, so a 20-character tip
        // takes about two seconds to appear in full.
        while (temp < tempStr.Length)
        {
            temp++;
            labeltitle.text = tempStr.Substring(0, temp);
            yield return new WaitForSeconds(0.1f);
            if (temp == tempStr.Length)
            {
                StopCoroutine("continueToShowContent");
            }
        }

    }

    public void OnOkBtnClicked()
    {
        if (RoleDataCenter.isShowLevelUpPanel)//先升级提示，再排名的话，展示排名会让之前的升级提示给隐藏掉。 这里打开展示升级提示的面板
        {              
            UIPanelManagerLocal.instance.OpenPanel("City/LevelUpNotepanel");
        }
        // The level-up panel is opened before CloseClick; the share jump and the reward follow
        // after the close.
        CloseClick();
        ShareDataCenter.ShowShareJumpPanel();
        ShowReward();
 
    }
    //不按直接  关闭了，也需要领取
    void OnClick()
    {
        CloseClick();
        ShowReward();
    }
    //关闭升级弹出  领取藏量那个突破记录  的奖励
    void ShowReward()
    {
        if (ArenaDataCenter.breakRecordAward != null)
        {
            if (ArenaDataCenter.breakRecordAward.diamond > 0)
            {

                //展示实惠什么的
                CommonRewardPanel.Clear();
                CommonRewardPanel.NewItem(2, 2, ArenaDataCenter.breakRecordAward.diamond);
                CommonRewardPanel.ShowList(null);
            }
            // Cleared even when diamond is zero, so a second call from either close path grants
            // nothing more.
            ArenaDataCenter.breakRecordAward = null;
        }
    }
}
