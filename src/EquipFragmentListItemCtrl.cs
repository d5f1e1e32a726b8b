/*
 * Fills one grid cell for an equipment fragment. It shows the fragment's grade-colored name, its
 * icon, and a count/needed progress label whose color tag depends on whether the count reaches the
 * stack size. It switches between the compose and can't-compose buttons and feeds the target
 * equipment into the award control. The compose click checks the count again before sending a
 * compose request keyed by the fragment's bag key. The trace click opens the material-origin panel
 * for the equipment the fragment builds, not for the fragment itself.
 */
using UnityEngine;

public class EquipFragmentListItemCtrl : UISuperGridItemCtrl
{
    public FragmentDataInfo equipFragmentData = null;
    public UILabel nameLabel = null;
    public UIIconCtrl iconCtrl = null;
    public UILabel progressLabel = null;
    public AwardCtrl awardCtrl = null;
    public GameObject objComposeBtn = null;
    public GameObject objCanNotComposeBtn = null;//不能合成按钮
    public override void SetInfo(UISuperGridItemInfo data)
    {
        // If the cell is bound with null data, it returns here and every label keeps what the
        // previous bind wrote.
        this.equipFragmentData = (FragmentDataInfo)(data.mDataBase);
        if (equipFragmentData == null)
        {
            return;
        }
        nameLabel.text = MUtils.GetHeroQualityColor(equipFragmentData.fragmentTemplateVO.grade)+StormLocalization.Get(this.equipFragmentData.fragmentTemplateVO.nameID)+"[-]";
        iconCtrl.SetInfoWithJudge(null, -1, equipFragmentData.fragmentTemplateVO.piture, equipFragmentData.fragmentTemplateVO.grade);
        // A count below stack means there are not yet enough pieces. For example, count 7 and
        // stack 10 gives "7/10" wrapped in the first color tag, while 10/10 or more uses the
        // second tag.
        if (equipFragmentData.fragmentBagInfo.count < equipFragmentData.fragmentTemplateVO.stack)
        {
            progressLabel.text = string.Format("{0}{1}[-]/{2}", "[ff1f00]", equipFragmentData.fragmentBagInfo.count, equipFragmentData.fragmentTemplateVO.stack);
        }else{
            progressLabel.text = string.Format("{0}{1}[-]/{2}", "[5eff19]", equipFragmentData.fragmentBagInfo.count, equipFragmentData.fragmentTemplateVO.stack);
        }
        // The two buttons use opposite forms of the same threshold, so exactly one of them is
        // active.
        this.objComposeBtn.SetActive(equipFragmentData.fragmentBagInfo.count >= equipFragmentData.fragmentTemplateVO.stack);
        this.objCanNotComposeBtn.SetActive(equipFragmentData.fragmentBagInfo.count < equipFragmentData.fragmentTemplateVO.stack);

        RewardData data1 = new RewardData();
        // Kind 9 with the equipment id is the same reward form that EquipListItemCtrl uses for its
        // equipment icon.
        data1.rewardKind = 9;
        data1.rewardId = equipFragmentData.fragmentTemplateVO.equipID;
        data1.rewardCount = 0;
        this.awardCtrl.SetRewardData(data1, false);
    }
    public void OnComposeClick()
    {
        if (this.equipFragmentData != null)
        {
            // The count is re-read at click time, so a compose request is sent only while count is
            // at least stack.
            if (equipFragmentData.fragmentBagInfo.count < equipFragmentData.fragmentTemplateVO.stack)
            {
                MUtils.ShowNotice(StormLocalization.Get("Compose_Fragment_NotEnough"));
                return;
            }
            BagInfoCGMessage.CG_Compose_BagInfo(equipFragmentData.fragmentBagInfo.key, true);
        }
    }

    public void OnGoTraceClick()
    {
        if (this.equipFragmentData != null)
        {
            UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", new object[] { this.equipFragmentData.fragmentTemplateVO.equipID, EItemType.EquipmentAndDebris });
        }
    }
}
