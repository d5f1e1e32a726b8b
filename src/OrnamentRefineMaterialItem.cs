/*
 * Shows one refine material slot: its name in grade colour, icon, quality background, and an owned
 * / needed count. It returns whether the owned amount meets the need. The owned amount is read
 * from the data centre that matches the item type. The stored id and type are used on click to
 * open the material source panel for that item.
 */
using UnityEngine;


//包含不能消耗的材料和道具
public class OrnamentRefineMaterialItem : MonoBehaviour
{
    public UIImageCtrl consumeMaterialIcon;
    public UISprite consumeMaterialGrade;
    public UILabel lblConsumeMatName;
    public UILabel lblConsumeMatNumber;

    [HideInInspector]
    public long ownNumber; //拥有的数量
    private int itmeID;
    private int itemType;

    /// <summary>
    /// 设置消耗材料的信息，并返回数量是否足够
    /// needNum:    需要的数量
    /// rewardKind: ItmeType
    /// </summary>
    public bool SetConsumeMaterialItemInfo(int needNum, int rewardKind, int rewardId, OrnamentsInfo ornaServer)
    {
        itmeID = rewardId;
        itemType = rewardKind;

        // Name, icon and grade all come from MaterialOriginPanel.GetCommonItemInfo. The name is
        // wrapped in the grade colour and closed with [-].
        CommonItemInfoBundle itemBundle = MaterialOriginPanel.GetCommonItemInfo(rewardKind, rewardId, false);

        lblConsumeMatName.text = MUtils.GetHeroQualityColor(itemBundle.grade) + itemBundle.myName + "[-]";
        consumeMaterialIcon.SetImage(itemBundle.iconID);
        consumeMaterialGrade.spriteName =  MUtils.GetQualityBgName(itemBundle.grade, itemBundle.isGoldPurpleHero);
        // Types without a case keep an owned amount of 0, which counts as not enough unless
        // needNum is 0 or less.
        ownNumber = 0;

        switch ((EItemType)rewardKind)
        {
            case EItemType.Silver://金币
                ownNumber = RoleDataCenter.roleInfoData.roleResBean.gold;
                break;
            case EItemType.Diamond:
                ownNumber = RoleDataCenter.roleInfoData.roleResBean.diamond;
                break;
            case EItemType.NormalItem:
                ownNumber = BagDataCenter.GetItemNumByID(rewardId);
                break;
            case EItemType.EquipmentAndDebris://装备

                ownNumber = BagDataCenter.GetEquipNumById(rewardId);
                break;
            case EItemType.HeroDebris://英雄
                ownNumber = HeroDataCenter.GetHeroDebrisCountByID(rewardId);
                break;
            case EItemType.GoodieBag:
                ownNumber = BagDataCenter.GetItemNumByID(rewardId);
                break;
            case EItemType.ExpItem:
                ownNumber = BagDataCenter.GetItemNumByID(rewardId);
                break;
            case EItemType.ornaments:
                ownNumber = OrnamentDataCenter.GetJingLianCaiLiaoCountByID(rewardId);
                // For ornaments, one is taken off when the passed ornament has heroKey, lv,
                // refinelv and exp all 0, and the result is clamped at 0. For example, a count of
                // 1 with such an ornament gives 0.
                if (ornaServer.heroKey == 0 && ornaServer.lv == 0 && ornaServer.refinelv == 0 && ornaServer.exp == 0)
                {
                    ownNumber -= 1;
                }
                if (ownNumber < 0)
                {
                    ownNumber = 0;
                }
                break;
        }

        SetConsumeMatNum(ownNumber, needNum);

        return ownNumber >= needNum ? true : false;
    }

    //设置消耗材料的数量信息，平常消耗道具和精炼特殊处理的消耗道具字体颜色不一样，所以需要这个函数
    public void SetConsumeMatNum(long ownNum, int needNum)
    {
        // An owned amount below the need is shown in red, otherwise in green. For example, 3 owned
        // of 5 needed reads 3 / 5 with the 3 in red.
        if (ownNum < needNum)
        {
            lblConsumeMatNumber.text = string.Format("{0} / {1}", "[ff0000]" + ownNum + "[-]", needNum);
        }
        else
        {
            lblConsumeMatNumber.text = string.Format("{0} / {1}", "[00ff00]" + ownNum + "[-]", needNum);
        }
    }

    /// <summary>
    /// 点击精炼材料图标，跳转到当前材料的来源
    /// </summary>
    public void OnMaterialItemClicked()
    {
        UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", new object[] { itmeID, itemType });
    }
}
