/*
 * Two VIP widgets. UIVIPCtrl shows a VIP badge for a level, and hides it for level 0 when hideV0
 * is set, in review mode, or when no privilege template exists for v+1. VipPrivilegeTipCtrl picks
 * one privilege field, reads the player's current value and scans the higher VIP rows for the
 * first one offering more. It then shows that level and the gain through a localized template, or
 * hides itself when no higher row offers more.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

#region 数据结构

#endregion
public class UIVIPCtrl : MonoBehaviour {
    public UIImageCtrl bgImage;
    public UILabel vipLabel;
    public bool hideV0 = true;
    /// <summary>
    /// When true the label reads "V3", otherwise just "3".
    /// </summary>
    public bool showV = true;

    public void SetVIP(int v) {
        if ((v == 0 && hideV0) || FunctionOpenMgr.hideInReview) {
            gameObject.SetActive(false);
            return;
        }
        gameObject.SetActive(true);

        // The template is looked up with v+1, one above the VIP level shown.
        VipPrivilegeTemplateVO info = VipPrivilegeTemplateVODataCenter.GetTemplateVO(v + 1, true);
        if (info == null) {
            gameObject.SetActive(false);
            return;
        }
        if (showV) {
            vipLabel.text = "V" + v;
        } else {
            vipLabel.text = v.ToString();
        }
        if (bgImage != null) {
            bgImage.SetImage(info.vipIcon);
            // A wrong sprite setting only logs an error; the badge still shows.
            if (!bgImage.spriteSize) {
                Debug.LogError("bg image is not sprite size");
            }
        }
    }
}

public class VipPrivilegeTipCtrl : MonoBehaviour {
    public UILabel tipTextLabel;
    public EmVipPriVilege vipPrivilege;
    /// <summary>
    /// Localization key whose format receives the next VIP level as {0} and the increase as {1}.
    /// </summary>
    public string tipTextTemplateID = string.Empty;

    public void SetCtrl() {
        if (FunctionOpenMgr.hideInReview) {
            gameObject.SetActive(false);
            return;
        }
        var data = RoleDataCenter.GetVipPrivilegeTemplateVo();
        // Without a current-level row the method returns and leaves the widget's active state as
        // it was.
        if (data == null)
            return;

        int value = 0;
        int nextValue = 0;
        int curVipLv = RoleDataCenter.roleInfoData.roleInfoBean.vipLv;
        int nextVipLv = 0;
        // Each scan starts at array index curVipLv+1, while nextVipLv is taken from the matching
        // row's own vipLv field.
        VipPrivilegeTemplateVO[] vipArray = VipPrivilegeTemplateVODataCenter.instance.array;
        switch (vipPrivilege) {
            case EmVipPriVilege.StrengthEnergyBuyTimes:
                value = data.buyPhysical;
                // Takes the first strictly larger value. For example, a current value of 6 and
                // rows above of 6, 6 and 8 give nextValue 8, at that row's level, with a gain of
                // 2.
                for (int i = curVipLv + 1; i < vipArray.Length; i++) {
                    data = vipArray[i];
                    if (data.buyPhysical > value) {
                        nextValue = data.buyPhysical;
                        nextVipLv = data.vipLv;
                        break;
                    }
                }
                break;
            case EmVipPriVilege.DailyInstanceChallengeTimes:
                value = data.dailyInstance;
                for (int i = curVipLv + 1; i < vipArray.Length; i++) {
                    data = vipArray[i];
                    if (data.dailyInstance > value) {
                        nextValue = data.dailyInstance;
                        nextVipLv = data.vipLv;
                        break;
                    }
                }
                break;
            case EmVipPriVilege.DailyInstanceChallengeBuyTimes:
                value = data.buyDailyInstance;
                for (int i = curVipLv + 1; i < vipArray.Length; i++) {
                    data = vipArray[i];
                    if (data.buyDailyInstance > value) {
                        nextValue = data.buyDailyInstance;
                        nextVipLv = data.vipLv;
                        break;
                    }
                }
                break;
            case EmVipPriVilege.MesteryShopRefreshTimes:
                value = data.mysticalShop;
                for (int i = curVipLv + 1; i < vipArray.Length; i++) {
                    data = vipArray[i];
                    if (data.mysticalShop > value) {
                        nextValue = data.mysticalShop;
                        nextVipLv = data.vipLv;
                        break;
                    }
                }
                break;
            case EmVipPriVilege.NormalInsanceResetTimes:
                value = data.replicaReset;
                for (int i = curVipLv + 1; i < vipArray.Length; i++) {
                    data = vipArray[i];
                    if (data.replicaReset > value) {
                        nextValue = data.replicaReset;
                        nextVipLv = data.vipLv;
                        break;
                    }
                }
                break;
            case EmVipPriVilege.EliteInstanceResetTimes:
                value = data.replicaReset3;
                for (int i = curVipLv + 1; i < vipArray.Length; i++) {
                    data = vipArray[i];
                    if (data.replicaReset3 > value) {
                        nextValue = data.replicaReset3;
                        nextVipLv = data.vipLv;
                        break;
                    }
                }
                break;
            case EmVipPriVilege.EliteInstanceBuyTimes:
                value = data.replicaReset2;
                for (int i = curVipLv + 1; i < vipArray.Length; i++) {
                    data = vipArray[i];
                    if (data.replicaReset2 > value) {
                        nextValue = data.replicaReset2;
                        nextVipLv = data.vipLv;
                        break;
                    }
                }
                break;
            case EmVipPriVilege.NightmareInstanceBuyTimes:
                value = data.hardReset1;
                for (int i = curVipLv + 1; i < vipArray.Length; i++) {
                    data = vipArray[i];
                    if (data.hardReset1 > value) {
                        nextValue = data.hardReset1;
                        nextVipLv = data.vipLv;
                        break;
                    }
                }
                break;
            case EmVipPriVilege.NightmareInstanceResetTimes:
                value = data.hardReset2;
                for (int i = curVipLv + 1; i < vipArray.Length; i++) {
                    data = vipArray[i];
                    if (data.hardReset2 > value) {
                        nextValue = data.hardReset2;
                        nextVipLv = data.vipLv;
                        break;
                    }
                }
                break;
            case EmVipPriVilege.ImpressPlayTimes:
                value = data.impress;
                for (int i = curVipLv + 1; i < vipArray.Length; i++) {
                    data = vipArray[i];
                    if (data.impress > value) {
                        nextValue = data.impress;
                        nextVipLv = data.vipLv;
                        break;
                    }
                }
                break;
            case EmVipPriVilege.ArmyBossRestTimes:
                // This privilege reads counts from ClubBossDataCenter for each level instead of
                // from a row field, and nextVipLv is the loop index itself.
                value = ClubBossDataCenter.instance.CanBuyCountByVipLv(curVipLv);
                for (int i = curVipLv + 1; i < vipArray.Length; i++) {
                    int thisValue = ClubBossDataCenter.instance.CanBuyCountByVipLv(i);
                    if (thisValue > value) {
                        nextValue = thisValue;
                        nextVipLv = i;
                        break;
                    }
                }
                break;
            case EmVipPriVilege.HornBuyTimes:
                value = data.talkBuyNum;
                for (int i = curVipLv + 1; i < vipArray.Length; i++) {
                    data = vipArray[i];
                    if (data.talkBuyNum > value) {
                        nextValue = data.talkBuyNum;
                        nextVipLv = data.vipLv;
                        break;
                    }
                }
                break;
            // Unlisted privileges leave nextVipLv at 0, which hides the tip.
            default:
                break;
        }

        // nextVipLv stays 0 when no higher row offers more, so the tip hides at the top level.
        if (nextVipLv == 0) {
            gameObject.SetActive(false);
        } else {
            // For example, a next level of 5 with values 3 then 5 formats the template with 5 and
            // 2.
            tipTextLabel.text = string.Format(StormLocalization.Get(tipTextTemplateID), nextVipLv, nextValue - value);
            gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// When recharge is not open yet, the click shows that function's localized click tip instead
    /// of opening the recharge panel.
    /// </summary>
    public void OnClick() {
        // 首冲系统未解锁
        if (!RoleDataCenter.IsFunctionOpened((int)EmFunctionID.Recharge)) {
            var templateVo = NewFunctionTemplateVODataCenter.GetTemplateVO((int)EmFunctionID.Recharge);
            MUtils.ShowNotice(StormLocalization.Get(templateVo.clickTips));
            return;
        }
        UIPanelManagerLocal.instance.OpenPanel("City/RechargePanel");
    }
}
