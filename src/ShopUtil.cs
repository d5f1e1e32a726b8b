/*
 * Static helpers shared by the shop screens: counting how much of a currency or item the player
 * holds, filling icons and coloured name labels from shop templates, and picking the prompt text
 * shown under a shop entry. GetItemNum is the general entry point and hands every currency type to
 * GetCostOwnNum, which reads balances from role, club and strength data. Bag, hero, ornament and
 * flag types go to their own data centers instead. SetShopPromptText chooses a localization key
 * from the template's shopType and shopModel and, where the key takes a value, formats in the
 * remaining count, rank or club level. Nothing here keeps state besides the COST_ICON table.
 */
using System;
using UnityEngine;

public class ShopUtil
{
    /// <summary>
    /// A public static array is shared by reference, so any caller that writes an element changes
    /// it for every reader.
    /// </summary>
    public static int[] COST_ICON = { 9000502, 9000502, 9000501, 9000504, 9000505, 9000506, 9000507, 9000508 };

    /// <summary>
    /// Returns how many of the given type the player owns. itemId matters only for bag, equipment,
    /// hero debris, ornament and flag types; currency types ignore it, so callers can pass 0 for
    /// them.
    /// </summary>
    public static long GetItemNum(EItemType itemType, int itemId)
    {
        switch (itemType)
        {
            case EItemType.Silver:
            case EItemType.Diamond:
            case EItemType.HeroExp:
            case EItemType.PlayerExp:
            case EItemType.Strength:
            case EItemType.Energy:
            case EItemType.Honor:
            case EItemType.herosoul:
            case EItemType.vipnumber:
            case EItemType.Essence:
            case EItemType.ClubContribute:
            case EItemType.OwnFeats:
            case EItemType.ClubExp:
            case EItemType.GoldPetScore:
            case EItemType.CompetitionJiFen:
            case EItemType.MiddleHonor:
            case EItemType.AdvanceHonor:
                // Every currency-like type shares one lookup; a type listed here without its own
                // case in GetCostOwnNum reads as 0.
                return GetCostOwnNum(itemType);
            case EItemType.NormalItem:
                return BagDataCenter.GetItemNumByID(itemId);
            case EItemType.EquipmentAndDebris:
                return BagDataCenter.GetEquipNumById(itemId);
            case EItemType.HeroDebris:
                return HeroDataCenter.GetHeroDebrisCountByID(itemId);
            case EItemType.Hero:
                // A hero counts as 1 for any itemId, without checking ownership.
                return 1;
            case EItemType.GoodieBag:
                return BagDataCenter.GetItemNumByID(itemId);
            case EItemType.ExpItem:
                return BagDataCenter.GetItemNumByID(itemId);
            case EItemType.ornaments:
                return OrnamentDataCenter.GetOrnamentChipCount(itemId);
            case EItemType.flag:
                return GodBeastDataCenter.GetSoulCount(itemId);
            default:
                break;
        }
        // Types not listed, such as ActivityCondition, count as 0.
        return 0;
    }

    /// <summary>
    /// Fills an icon and a name label for one PvP shop template. The bundle's ownCount is
    /// overwritten with the template's theNumber, so the count drawn on the icon comes from the
    /// shop entry and not from the player's holdings.
    /// </summary>
    public static void SetItemInfo(PvPshopTemplateVO shopTmp, UIIconCtrl ctrl, UILabel label)
    {
        CommonItemInfoBundle bundle = MaterialOriginPanel.GetCommonItemInfo(shopTmp.itmeType, shopTmp.itmeID, true);
        bundle.ownCount = shopTmp.theNumber;
        ctrl.SetInfoWithJudge(bundle);
        // The name is wrapped in the grade's colour code and closed with [-], so the colour ends
        // right after the name.
        label.text = MUtils.GetItemQualityColor(bundle.grade) + bundle.myName + "[-]";
    }

    /// <summary>
    /// Marked obsolete; fills the name key, grade and picture straight from the template table that
    /// matches itemType.
    /// </summary>
    [Obsolete("This funcion is deprecated, use MaterialOriginPanel.GetCommonItemInfo instead")]
    public static void GetItemInfo(EItemType itemType, int itemID, out string nameID, out int grade, out int picture, out bool isGoldPurpleHero)
    {
        // Outputs are reset first, so every path leaves defined values: an empty name, grade 0,
        // picture 0 and not gold-purple. This includes missing templates and unlisted types.
        nameID = string.Empty;
        grade = 0;
        picture = 0;
        isGoldPurpleHero = false;
        switch (itemType)
        {
            case EItemType.Silver:
            case EItemType.Diamond:
            case EItemType.HeroExp:
            case EItemType.PlayerExp:
            case EItemType.Strength:
            case EItemType.Energy:
            case EItemType.Honor:
            case EItemType.herosoul:
            case EItemType.vipnumber:
                // The coin table is keyed by the item type's own numeric value, not by itemID.
                coinTemplateVO coinTmp = coinTemplateVODataCenter.GetTemplateVO((int)itemType);
                if (coinTmp == null)
                {
                    // A missing template is only logged, and the outputs keep their defaults.
                    Debug.LogError("shop item is null");
                }
                else
                {
                    nameID = coinTmp.nameID;
                    grade = coinTmp.trait;
                    picture = coinTmp.piture;
                }
                break;
            case EItemType.NormalItem:
                ItemTemplateVO itemTmp = ItemTemplateVODataCenter.GetTemplateVO(itemID);
                if (itemTmp == null)
                {
                    Debug.LogError("shop item is null");
                }
                else
                {
                    nameID = itemTmp.nameID;
                    // Ordinary items take their grade from trait, while equipment, fragments,
                    // heroes, ornaments and flags use grade.
                    grade = itemTmp.trait;
                    picture = itemTmp.piture;
                }
                break;
            case EItemType.EquipmentAndDebris:
                EquipTemplateVO equipTmp = EquipTemplateVODataCenter.GetTemplateVO(itemID);
                if (equipTmp == null)
                {
                    Debug.LogError("shop item is null " + itemID.ToString());
                }
                else
                {
                    nameID = equipTmp.nameID;
                    grade = equipTmp.grade;
                    picture = equipTmp.piture;
                }
                break;
            case EItemType.HeroDebris:
                HeroFragmentTemplateVO heroFragTmp = HeroFragmentTemplateVODataCenter.GetTemplateVO(itemID);
                if (heroFragTmp == null)
                {
                    Debug.LogError("shop item is null");
                }
                else
                {
                    nameID = heroFragTmp.nameID;
                    grade = heroFragTmp.grade;
                    picture = heroFragTmp.piture;

                    //通过碎片ID算出
                    HeroTemplateVO heroTmp = HeroTemplateVODataCenter.GetTemplateVO(heroFragTmp.heroID / 100);
                    // The hero id looked up above is heroID with its last two digits dropped by
                    // integer division; for example, 123401 gives 1234. A missing hero leaves the
                    // flag false.
                    if (heroTmp != null)
                    {
                        // Only a reincarnation value of exactly 1 sets the flag.
                        isGoldPurpleHero = heroTmp.reincarnation == 1;
                    }
                }
                break;
            case EItemType.Hero:
                HeroTemplateVO heroTmp2 = HeroTemplateVODataCenter.GetTemplateVO(itemID);
                if (heroTmp2 == null)
                {
                    Debug.LogError("shop item is null");
                }
                else
                {
                    // Heroes take their name key from nameType rather than nameID.
                    nameID = heroTmp2.nameType;
                    grade = heroTmp2.grade;
                    picture = heroTmp2.piture;
                }
                break;
            case EItemType.GoodieBag:
                ItemTemplateVO itemTmp2 = ItemTemplateVODataCenter.GetTemplateVO(itemID);
                if (itemTmp2 == null)
                {
                    Debug.LogError("shop item is null");
                }
                else
                {
                    nameID = itemTmp2.nameID;
                    grade = itemTmp2.trait;
                    picture = itemTmp2.piture;
                }
                break;
            case EItemType.ExpItem:
                ItemTemplateVO tmpl = ItemTemplateVODataCenter.GetTemplateVO(itemID);
                if (tmpl == null)
                {
                    Debug.LogError("shop item is null");
                }
                else
                {
                    nameID = tmpl.nameID;
                    grade = tmpl.trait;
                    picture = tmpl.piture;
                }
                break;
            case EItemType.ornaments:
                OrnamentsTemplateVO ornamentTemp = OrnamentsTemplateVODataCenter.GetTemplateVO(itemID);
                if (ornamentTemp == null)
                {
                    Debug.LogError("ornamentTemp item is null");
                }
                else
                {
                    nameID = ornamentTemp.nameID;
                    grade = ornamentTemp.grade;
                    picture = ornamentTemp.piture;
                }
                break;
            case EItemType.flag:
                FlagTemplateVO flagTmpl = FlagTemplateVODataCenter.GetTemplateVO(itemID);
                if (flagTmpl == null)
                {
                    Debug.LogError("flagTmpl is null");
                }
                else
                {
                    nameID = flagTmpl.flagNameID;
                    grade = flagTmpl.grade;
                    picture = flagTmpl.picture;
                }
                break;
            case EItemType.ActivityCondition:
                // Activity conditions have no template: a fixed localization key is used, the
                // itemID itself becomes the picture id, and grade stays 0.
                nameID = "activityConditionDayName";
                picture = itemID;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Returns the player's balance of one currency type; types with no balance read here return 0.
    /// </summary>
    public static long GetCostOwnNum(EItemType itemType)
    {
        switch (itemType)
        {
            case EItemType.Silver:
                return RoleDataCenter.roleInfoData.roleResBean.gold;
            case EItemType.Diamond:
                return RoleDataCenter.roleInfoData.roleResBean.diamond;
            case EItemType.HeroExp:
                // Both experience types read as 0 here.
                return 0;
            case EItemType.PlayerExp:
                return 0;
            case EItemType.Strength:
                return RoleDataCenter.strengthEnergyInfo.physical;
            case EItemType.Energy:
                return RoleDataCenter.strengthEnergyInfo.energy;
            case EItemType.Honor:
                return RoleDataCenter.roleInfoData.roleResBean.exploit;
            case EItemType.MiddleHonor:
                return RoleDataCenter.roleInfoData.roleResBean.honour_M;
            case EItemType.AdvanceHonor:
                return RoleDataCenter.roleInfoData.roleResBean.honour_H;
            case EItemType.herosoul:
                return RoleDataCenter.roleInfoData.roleResBean.herosoul;
            case EItemType.vipnumber:
                return RoleDataCenter.roleInfoData.roleInfoBean.vipIntegral;
            case EItemType.Essence:
                return RoleDataCenter.roleInfoData.roleResBean.essence;
            case EItemType.ClubContribute:
                // Loaded club data is preferred; otherwise the copy in the role info is used,
                // which expects roleInfoBean.myInfo to be set.
                if (ClubDataCenter.myInfo != null)
                {
                    return ClubDataCenter.myInfo.curContribute;
                }
                else
                {
                    return RoleDataCenter.roleInfoData.roleInfoBean.myInfo.curContribute;
                }
            case EItemType.OwnFeats:
                // OwnFeats reads the same contribution value as ClubContribute, with the same
                // fallback.
                if (ClubDataCenter.myInfo != null)
                {
                    return ClubDataCenter.myInfo.curContribute;
                }
                else
                {
                    return RoleDataCenter.roleInfoData.roleInfoBean.myInfo.curContribute;
                }
            case EItemType.ClubExp:
                // With no club info loaded (or no club) the club exp counts as 0.
                if (ClubDataCenter.clubInfo != null)
                {
                    return ClubDataCenter.clubInfo.clubExp;
                }
                break;
            case EItemType.GoldPetScore:
                return RoleDataCenter.roleInfoData.roleResBean.goldPetScore;
            case EItemType.CompetitionJiFen:
                return RoleDataCenter.roleInfoData.roleResBean.contestScore;
            default:
                break;
        }
        return 0;
    }

    /// <summary>
    /// Works like the name part of SetItemInfo, but uses the hero quality colour for the given
    /// value and localizes nameKey first.
    /// </summary>
    public static void SetNameLabel(string nameKey, int color, UILabel label)
    {
        label.text = MUtils.GetHeroQualityColor(color) + StormLocalization.Get(nameKey) + "[-]";
    }

    /// <summary>
    /// Looks up the coin template by its numeric type and returns its picture; the template must
    /// exist, because its field is read without a check.
    /// </summary>
    public static int GetCostImageId(int coinType)
    {
        coinTemplateVO tmpl = coinTemplateVODataCenter.GetTemplateVO(coinType);
        return tmpl.piture;
    }

    /// <summary>
    /// Writes the limit or lock prompt for one shop entry. The branch is chosen by shopType and the
    /// text by shopModel, which indexes keys directly, so it must be 1 to 4 wherever it is used as
    /// an index. For shopType values not tested below, the label is left unchanged.
    /// </summary>
    public static void SetShopPromptText(ShopData shopData, UILabel label)
    {
        string[] keys = new string[] { string.Empty, "SHOP_ITEM_NO_LIMIT", "SHOP_ITEM_LIMIT",
            "SHOP_ITEM_DAY_LIMIT", "SHOP_ITEM_WEEK_LIMIT"};
        if (shopData.tmpl.shopType == 1)
        {
            if (shopData.tmpl.shopModel == 1)
            {
                // Model 1 shows the no-limit key without a count.
                label.text = StormLocalization.Get(keys[shopData.tmpl.shopModel]);
            }
            else
            {
                // For example, shopModel 3 with num 2 formats the daily-limit text with 2. Once
                // num reaches 0, the reached-limit text replaces it.
                if (shopData.num > 0)
                {
                    label.text = string.Format(StormLocalization.Get(keys[shopData.tmpl.shopModel]),
                        shopData.num);
                }
                else
                {
                    label.text = StormLocalization.Get("SHOP_ITEM_REACH_LIMIT");
                }
            }
        }
        else if (shopData.tmpl.shopType == 12 ||
            shopData.tmpl.shopType == 13 ||
            shopData.tmpl.shopType == 14)
        {
            int myTempRank = ArenaDataCenter.arenaRank;
            // Both gates must hold. The player's rank number must not exceed ranking: rank 50
            // passes ranking 100, but rank 150 does not. arenaLv must also be at least the
            // shopType, so type 13 needs arenaLv 13 or more.
            if (myTempRank <= shopData.tmpl.ranking
                && (int)shopData.tmpl.shopType <= ArenaDataCenter.arenaLv)
            {
                if (shopData.num > 0)
                {
                    label.text = string.Format(StormLocalization.Get(keys[shopData.tmpl.shopModel]),
                        shopData.num);
                }
                else
                {
                    label.text = StormLocalization.Get("SHOP_ITEM_REACH_LIMIT");
                }
            }
            else
            {
                label.text = string.Format(StormLocalization.Get("SHOP_ITEM_RANK_LIMIT"),
                    shopData.tmpl.ranking);
                // With ranking 0, the rank message just written is replaced by the shopModel text
                // formatted with num.
                if (shopData.tmpl.ranking == 0)
                {
                    label.text = string.Format(StormLocalization.Get(keys[shopData.tmpl.shopModel]),
                        shopData.num);
                }
            }
        }
        else if (shopData.tmpl.shopType == 2)
        {
            // Type 2 always shows the rank requirement, whatever the player's rank or remaining
            // count.
            label.text = string.Format(StormLocalization.Get("SHOP_ITEM_RANK_LIMIT"),
                shopData.tmpl.ranking);
        }
        else if (shopData.tmpl.shopType == 8 ||
            shopData.tmpl.shopType == 7)
        {
            // Club level comes from loaded club info when present, otherwise from the role info.
            // ranking is then used as the required club level; for example, ranking 5 locks the
            // entry below level 5.
            int clubLv = 0;
            if (ClubDataCenter.clubInfo != null)
            {
                clubLv = ClubDataCenter.clubInfo.lv;
            }
            else
            {
                clubLv = RoleDataCenter.roleInfoData.roleInfoBean.clubLv;
            }
            if (clubLv >= shopData.tmpl.ranking)
            {
                if (shopData.num > 0)
                {
                    label.text = string.Format(StormLocalization.Get(keys[shopData.tmpl.shopModel]),
                        shopData.num);
                }
                else
                {
                    label.text = StormLocalization.Get("SHOP_ITEM_REACH_LIMIT");
                }
            }
            else
            {
                label.text = string.Format(StormLocalization.Get("SHOP_ITEM_CLUBLV_LIMIT"),
                    shopData.tmpl.ranking);
            }
        }
        else if (shopData.tmpl.shopType == 3 ||
            shopData.tmpl.shopType == 6 ||
            shopData.tmpl.shopType == 9 ||
            shopData.tmpl.shopType == 10 ||
            shopData.tmpl.shopType == 11)
        {
            // Model 2 here shows a permanent limit taken from GetVipLimitNum instead of num.
            if (shopData.tmpl.shopModel == 1)
            {
                label.text = StormLocalization.Get(keys[shopData.tmpl.shopModel]);
            }
            else if (shopData.tmpl.shopModel == 2)
            {
                label.text = string.Format(StormLocalization.Get("shop_item_buyed_forever_limit"), shopData.GetVipLimitNum());
            }
            else if (shopData.num > 0)
            {
                label.text = string.Format(StormLocalization.Get(keys[shopData.tmpl.shopModel]), shopData.num);
            }
            else
            {
                // Other models that are out of stock show the refresh-limit text rather than the
                // reached-limit text used by the other branches.
                label.text = StormLocalization.Get("SHOP_ITEM_REFRESH_LIMIT");
            }
        }
    }
}
