/*
 * Shows where an item can be obtained: its icon, name, description, optional owned count and up to
 * six source entries. _OnOpen reads item ID, type and a show-count flag, then SetData looks up the
 * item's display data and its obtain template. SetData copies the template's six
 * goTo/obtainType/picture groups into list items and then re-lays out the grid. _OnResume repeats
 * SetData with the stored ID and type. GetCommonItemInfo is also a static lookup used by other
 * panels. It fills a single shared bundle from whichever template table matches the item type.
 */
using UnityEngine;

public class MaterialOriginPanel : UIPanelCtrlBase
{
    public UIIconCtrl materialIcon;
    public UILabel materialDesc;
    public GameObject ownCountObj;
    public UILabel materialOwnedCount;
    public UIGrid grid;
    public UIScrollView scrollView;

    /// <summary>
    /// Starts as an empty array, so the loops in _OnClose and SetData do nothing when no list items
    /// are assigned.
    /// </summary>
    public MaterialOriginListItem[] originItemCtrlArray = new MaterialOriginListItem[0];
    
    /// <summary>
    /// Every GetCommonItemInfo call returns this same instance. A caller that keeps the result sees
    /// it change on the next call from anywhere, and edits to it (as SetData makes to myName) stay
    /// until a later call overwrites them.
    /// </summary>
    private static CommonItemInfoBundle workBundle = new CommonItemInfoBundle();

    /// <summary>
    /// Kept from _OnOpen so _OnResume can rebuild the same view.
    /// </summary>
    private int mItemId;
    private int mItemType;
    private bool showItemCount;

    /// <summary>
    /// Fields are reset first, so a call with too few parameters leaves ID 0, type 0 and no count.
    /// In that case it returns before touching ownCountObj or SetData.
    /// </summary>
    protected override void _OnOpen(params object[] obj)
    {
        mItemId = 0;
        mItemType = 0;
        showItemCount = false;
        if (obj.Length < 2)
        {
            Debug.LogError("The params should be in this way: itemId, itemType, whetherShowCount(Optional)");
            return;
        }

        // The parameters must be a boxed int, a boxed int and optionally a boxed bool. Any other
        // boxed type throws InvalidCastException on these casts.
        mItemId = (int)obj[0];
        mItemType = (int)obj[1];
        if (obj.Length > 2)
        {
            showItemCount = (bool)obj[2];
        }

        ownCountObj.SetActive(showItemCount);
        SetData(mItemId, mItemType);
    }

    protected override void _OnClose()
    {
        for (int i = 0; i < originItemCtrlArray.Length; ++i)
        {
            originItemCtrlArray[i].OnPanelClosed();
        }
    }

    protected override void _OnPause()
    {
        base._OnPause();
    }

    /// <summary>
    /// Calling SetData again refreshes the owned count and source list from current data after the
    /// panel was paused.
    /// </summary>
    protected override void _OnResume()
    {
        base._OnResume();
        SetData(mItemId, mItemType);
    }

    /// <summary>
    /// Display data comes from GetCommonItemInfo with the owned count included. Source data comes
    /// from obtainTemplateVODataCenter under a key built from ID and type.
    /// </summary>
    public void SetData(int itemId, int itemType)
    {
        var info = GetCommonItemInfo(itemType, itemId, true);
        // Wraps the name in the grade's colour prefix and the closing "[-]" colour tag. This edits
        // the shared bundle in place.
        info.myName = MUtils.GetHeroQualityColor(info.grade) + info.myName + "[-]";
		materialIcon.SetInfo(info.myName, -1, info.iconID, info.grade, info.heroLevelIconID, null, info.isGoldPurpleHero,
            info.isHeroFragment, -1);
		materialDesc.text = info.desc;
        materialOwnedCount.text = info.ownCount.ToString();

        // The key is the raw ID only for type 10. Any other type appends two digits, e.g. ID 2001
        // with type 3 gives 200103. A type of 100 or more would overlap the ID digits.
        var key = itemId;
        if (itemType != 10)
        {
            key = itemId * 100 + itemType;
        }

        // When no template is found, all six entries keep their default values and are still
        // handed to the list items below.
        var originData = new OriginData[6];
        var vo = obtainTemplateVODataCenter.GetTemplateVO(key, true);
        if (vo != null)
        {
            originData[0].goTo = vo.goTo1;
            originData[0].goToArgument = vo.goTo1Argument;
            originData[0].originA = vo.obtainType1;
            originData[0].iconId = vo.picture1;

            originData[1].goTo = vo.goTo2;
            originData[1].goToArgument = vo.goTo2Argument;
            originData[1].originA = vo.obtainType2;
            originData[1].iconId = vo.picture2;

            originData[2].goTo = vo.goTo3;
            originData[2].goToArgument = vo.goTo3Argument;
            originData[2].originA = vo.obtainType3;
            originData[2].iconId = vo.picture3;

            originData[3].goTo = vo.goTo4;
            originData[3].goToArgument = vo.goTo4Argument;
            originData[3].originA = vo.obtainType4;
            originData[3].iconId = vo.picture4;

            originData[4].goTo = vo.goTo5;
            originData[4].goToArgument = vo.goTo5Argument;
            originData[4].originA = vo.obtainType5;
            originData[4].iconId = vo.picture5;

            originData[5].goTo = vo.goTo6;
            originData[5].goToArgument = vo.goTo6Argument;
            originData[5].originA = vo.obtainType6;
            originData[5].iconId = vo.picture6;
        }
        else
        {
            Debug.LogError(string.Format("产出表错误 产出Id = {0}+物品类型{1}",key, itemType));
        }

        // The first loop fills at most six list items, the smaller of the two array lengths. The
        // second loop continues from the same i.
        int i = 0;
        for (; i < originItemCtrlArray.Length && i < originData.Length; ++i)
        {
            originItemCtrlArray[i].gameObject.SetActive(true);
            originItemCtrlArray[i].SetData(originData[i]);
        }

        for (; i < originItemCtrlArray.Length; ++i)
        {
            originItemCtrlArray[i].gameObject.SetActive(true);
        }

        // The grid is repositioned first so the scroll view's reset works on the new layout of the
        // active items.
        grid.Reposition();
        scrollView.ResetPosition();
    }
    
    /// <summary>
    /// 获取物品信息（捆绑打包）
    /// </summary>
    /// <param name="itemType">传入EItemType</param>
    /// <param name="itemId">传入物品ID</param>
    public static CommonItemInfoBundle GetCommonItemInfo(int itemType, int itemId, bool getOwnCount = true)
    {
        workBundle.itemID = itemId;
        workBundle.itemType = itemType;
        workBundle.isGoldPurpleHero = false;
        workBundle.heroLevelIconID = 0;
        workBundle.ownCount = 0;
        // -1 means no star level. Only the flag branch sets textStar.
        workBundle.textStar = -1;


        switch ((EItemType) workBundle.itemType)
        {
            case EItemType.Silver:
            case EItemType.Diamond:
            case EItemType.HeroExp:
            case EItemType.PlayerExp:
            case EItemType.Strength:
            case EItemType.Energy:
            case EItemType.Honor:
            case EItemType.vipnumber:
			case EItemType.Essence:
            case EItemType.ClubContribute:
            case EItemType.OwnFeats:
			case EItemType.ClubExp:
			case EItemType.GoldPetScore:
			case EItemType.CompetitionJiFen:
			case EItemType.MiddleHonor:
			case EItemType.AdvanceHonor:
                {
					// Currency templates are looked up by item type, not by itemId, so every ID of
					// one currency type gets the same icon, name and grade.
					var coin = StaticDataCenter.GetCoinTemplate(itemType);
                    if (coin == null)
                    {
                        return workBundle;
                    }

                    workBundle.iconID = coin.piture;
                    workBundle.myName = StormLocalization.Get(coin.nameID);
                    workBundle.grade = coin.trait;
                    workBundle.desc = StormLocalization.Get(coin.typeID);

                    // With getOwnCount false, every branch leaves ownCount at the 0 set above.
                    if (getOwnCount)
                    {
                        switch ((EItemType)workBundle.itemType)
                        {
                            case EItemType.Silver:
                                workBundle.ownCount = RoleDataCenter.roleInfoData.roleResBean.gold;
                                break;
                            case EItemType.Diamond:
                                workBundle.ownCount = RoleDataCenter.roleInfoData.roleResBean.diamond;
                                break;
                            case EItemType.HeroExp:
                                // HeroExp is counted from the bag by itemId, unlike the other
                                // currencies, which read role or club data. PlayerExp, MiddleHonor
                                // and AdvanceHonor have no case here, so their count stays 0.
                                workBundle.ownCount = BagDataCenter.GetItemNumByID(itemId);
                                break;
                            case EItemType.Strength:
                                workBundle.ownCount = RoleDataCenter.strengthEnergyInfo.physical;
                                break;
                            case EItemType.Energy:
                                workBundle.ownCount = RoleDataCenter.strengthEnergyInfo.energy;
                                break;
                            case EItemType.Honor:
                                workBundle.ownCount = RoleDataCenter.roleInfoData.roleResBean.exploit;
                                break;
                            case EItemType.vipnumber:
								workBundle.ownCount = RoleDataCenter.roleInfoData.roleInfoBean.vipIntegral;
                                break;
                            case EItemType.Essence:
                                workBundle.ownCount = RoleDataCenter.roleInfoData.roleResBean.essence;
                                break;
							case EItemType.GoldPetScore:
								workBundle.ownCount = RoleDataCenter.roleInfoData.roleResBean.goldPetScore;
								break;
                            case EItemType.ClubContribute:
                                // Without club membership data the count falls back to 0 instead
                                // of reading a null object.
                                if (ClubDataCenter.myInfo != null)
                                {
                                    workBundle.ownCount = ClubDataCenter.myInfo.curContribute;
                                }
                                else
                                {
                                    workBundle.ownCount = 0;
                                }
                                break;
                            case EItemType.OwnFeats:
                                if (ClubDataCenter.myInfo != null)
                                {
                                    workBundle.ownCount = ClubDataCenter.myInfo.curContribute;
                                }
                                else
                                {
                                    workBundle.ownCount = 0;
                                }
                                break;
							case EItemType.ClubExp:
								if (ClubDataCenter.clubInfo != null)
                                {
									workBundle.ownCount = ClubDataCenter.clubInfo.clubExp;
                                }
                                else
                                {
                                    workBundle.ownCount = 0;
                                }
                                break;
							case EItemType.CompetitionJiFen:
								workBundle.ownCount = RoleDataCenter.roleInfoData.roleResBean.contestScore;
								break;
                        }
                    }
                }
                break;
            case EItemType.NormalItem:
            case EItemType.ExpItem:
			case EItemType.HeroGiftBag:
                {
                    var item = StaticDataCenter.GetItemTemplateVO(itemId);
                    if (item == null)
                    {
                        return workBundle;
                    }

					// heroLevelIconID is only set in this branch. Other types keep the 0 from the
					// reset.
					workBundle.heroLevelIconID = item.uppicture;
                    workBundle.iconID = item.piture;
                    workBundle.myName = StormLocalization.Get(item.nameID);
                    workBundle.grade = item.trait;
                    workBundle.desc = StormLocalization.Get(item.displayID);

                    if (getOwnCount)
                    {
                        workBundle.ownCount = BagDataCenter.GetItemNumByID(itemId);
                    }

                    workBundle.nameID = item.nameID;
                    // Only an isGold value of exactly 1 marks the item as gold-purple.
                    workBundle.isGoldPurpleHero = item.isGold == 1;
                }
                break;
            case EItemType.EquipmentAndDebris:
                {
                    var item = StaticDataCenter.GetEquipTemplateVO(itemId);
                    if (item == null)
                    {
                        return workBundle;
                    }
                    workBundle.iconID = item.piture;
                    workBundle.myName = StormLocalization.Get(item.nameID);
                    workBundle.grade = item.grade;
                    workBundle.desc = StormLocalization.Get(item.typeID);

                    if (getOwnCount)
                    {
                        // Equipment counts come from the fragment store, not from the general item
                        // count used for normal items.
                        workBundle.ownCount = BagDataCenter.GetFragmentDataCountByID(itemId);
                    }

                    workBundle.nameID = item.nameID;
                    workBundle.isGoldPurpleHero = item.isGold == 1;
                }
                break;
            case EItemType.HeroDebris:
                {
                    var item = StaticDataCenter.GetHeroFragmentTemplate(itemId);
                    if (item == null)
                    {
                        return workBundle;
                    }

                    workBundle.iconID = item.piture;
                    workBundle.myName = StormLocalization.Get(item.nameID);
                    workBundle.grade = item.grade;
                    workBundle.desc = StormLocalization.Get(item.typeID);

                    if (getOwnCount)
                    {
                        workBundle.ownCount = HeroDataCenter.GetHeroDebrisCountByID(itemId);
                    }

                    // The fragment's heroID is divided by 100 before the hero lookup, e.g. 10203
                    // becomes 102. If no hero template is found, isGoldPurpleHero stays false from
                    // the reset.
                    var hero = HeroTemplateVODataCenter.GetTemplateVO(item.heroID / 100, true);
                    if (hero != null)
                    {
                        workBundle.isGoldPurpleHero = hero.reincarnation == 1;
                    }

                    workBundle.nameID = item.nameID;
                }
                break;
            case EItemType.Hero:
                {
                    var item = StaticDataCenter.GetHeroTemplate(itemId);
                    if (item == null)
                    {
                        return workBundle;
                    }

                    workBundle.iconID = item.piture;
                    workBundle.myName = StormLocalization.Get(item.nameType);
                    workBundle.grade = item.grade;
                    workBundle.desc = StormLocalization.Get(item.typeID);

                    if (getOwnCount)
                    {
                        // Heroes report ownership as a count of 1 or 0.
                        workBundle.ownCount = HeroDataCenter.IsHeroOwned_Reincarnation(itemId)? 1:0;
                    }

                    workBundle.isGoldPurpleHero = item.reincarnation == 1;
                    workBundle.nameID = item.nameType;
                }
                break;
			case EItemType.GoodieBag:
                {
					var item = ItemTemplateVODataCenter.GetTemplateVO(itemId, true);
					workBundle.iconID = item.piture;
					workBundle.myName = StormLocalization.Get(item.nameID);
					workBundle.grade = item.trait;
					workBundle.desc = StormLocalization.Get(item.displayID);

					if (getOwnCount)
					{
						workBundle.ownCount = BagDataCenter.GetItemNumByID(itemId);
					}
					workBundle.nameID = item.nameID;
			}
				break;
			case EItemType.ornaments:
			{
				var item = OrnamentsTemplateVODataCenter.GetTemplateVO(itemId, true);
				if (item == null)
				{
					return workBundle;
				}
				workBundle.iconID = item.piture;
				workBundle.myName = StormLocalization.Get(item.nameID);
				workBundle.grade = item.grade;
				workBundle.desc = StormLocalization.Get(item.ornamentsTypeID);
				
				if (getOwnCount)
				{
					// Ornaments report a fixed count of 1 whenever a count is requested.
					workBundle.ownCount = 1;
				}
				
				workBundle.nameID = item.nameID;
				workBundle.isGoldPurpleHero = item.isGold == 1;
				break;
			}
			case EItemType.herosoul:
			{
				// Same template lookup as the currency group, keyed by type, but its count comes
				// from the role's herosoul value.
				var coin = StaticDataCenter.GetCoinTemplate(itemType);
				if (coin == null)
				{
					return workBundle;
				}
				
				workBundle.iconID = coin.piture;
				workBundle.myName = StormLocalization.Get(coin.nameID);
				workBundle.grade = coin.trait;
				workBundle.desc = StormLocalization.Get(coin.typeID);

				if (getOwnCount)
				{
					workBundle.ownCount = RoleDataCenter.roleInfoData.roleResBean.herosoul;
				}

				workBundle.nameID = coin.nameID;
				break;
			}
			
		case EItemType.flag:
			{
				var coin = FlagTemplateVODataCenter.GetTemplateVO(itemId,true);
				if (coin == null)
				{
					return workBundle;
				}
				workBundle.iconID = coin.picture;
				workBundle.myName = StormLocalization.Get(coin.flagNameID);
				workBundle.grade = coin.grade;
				workBundle.desc = StormLocalization.Get(coin.flagInfoID);
				
				if (getOwnCount)
				{
					workBundle.ownCount = GodBeastDataCenter.GetSoulCount(itemId);
				}

				workBundle.nameID = coin.flagNameID;

				// Flags are the only type that sets textStar, taken from the flag level.
				workBundle.textStar = coin.flagLv;
				break;
			}

		case EItemType.ActivityCondition:
			{
				// The name is this literal key, not a localized string. The icon ID is the item ID
				// itself, and grade, desc and nameID are left as they were.
				workBundle.myName = "activityConditionDayName";
				workBundle.iconID = itemId;
			}
				break;
		}

		return workBundle;
    }
    
    /// <summary>
    /// Covers the first case group of GetCommonItemInfo except MiddleHonor and AdvanceHonor.
    /// herosoul is not counted either.
    /// </summary>
    public static bool IsCurrency(int itemType)
    {
        switch ((EItemType)itemType)
        {
            case EItemType.Silver:
            case EItemType.Diamond:
            case EItemType.HeroExp:
            case EItemType.PlayerExp:
            case EItemType.Strength:
            case EItemType.Energy:
            case EItemType.Honor:
            case EItemType.vipnumber:
			case EItemType.Essence:
            case EItemType.ClubContribute:
            case EItemType.OwnFeats:
			case EItemType.ClubExp:
			case EItemType.GoldPetScore:
			case EItemType.CompetitionJiFen:
                return true;
            default:
                return false;
        }
    }

	public void OnClick()
	{
		CloseClick ();
	}
}
