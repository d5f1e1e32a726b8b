/*
 * Binds a selectable hero or hero-fragment entry in a pick grid from the cell's ItemInfo. Heroes
 * use live HeroData for the portrait and trait level, and they show the level label. Fragments use
 * their template, hide the level label and show maxCount as a number. Both branches clear the
 * formation and no-split markers, then turn one on according to heroType. OnCheck stores the
 * toggle in ItemInfo.isCheck and notifies the grid's handler object.
 */
using UnityEngine;


public class UIChooseHeroItem : UISuperGridItemCtrl
{
    public ItemInfo itemInfo;
    public HeroPortraitCtrl portrait;
    public UILabel labelLevel;
    public UILabel labelName;
    public UIToggle toggle;
    public UILabel num;
    public GameObject formationFlag;
    public GameObject unSplitFlag;

    public HeroData heroData;

    public override void SetInfo(UISuperGridItemInfo _data)
    {
        itemInfo = _data.mDataBase as ItemInfo;

        if (itemInfo != null)
        {
            if (itemInfo.itemType == (int)EmItemType.EMIT_HERO)
            {
                heroData = HeroDataCenter.GetHeroDataByHeroId(itemInfo.itemId);
                HeroTemplateVO vo = heroData.heroTmpl;
                // With no template, the method returns before anything else is written, including
                // the toggle at the end.
                if (vo == null)
                {
                    return;
                }
                labelLevel.gameObject.SetActive(true);
                labelLevel.text = "LV." + itemInfo.itemLv;
                labelName.text = MUtils.GetHeroQualityColor(vo.grade) + StormLocalization.Get(vo.nameType) + "[-]";
                portrait.SetPortrait(vo, (int)heroData.heroServerData.traitLv, 0L, 0);
                num.gameObject.SetActive(false);

                // Both markers are reset first so a value left from earlier data is cleared; the
                // checks below then switch on at most one.
                formationFlag.SetActive(false);
                unSplitFlag.SetActive(false);
                if (itemInfo.heroType == ItemInfo.HeroType.None)
                {
                    formationFlag.SetActive(false);
                }
                else if (itemInfo.heroType == ItemInfo.HeroType.Formation)
                {
                    formationFlag.SetActive(true);
                }
                else if (itemInfo.heroType == ItemInfo.HeroType.UnSplit)
                {
                    unSplitFlag.SetActive(true);
                }
        }
        else if (itemInfo.itemType == (int)EmItemType.EMIT_HeroFragment)
        {
                HeroFragmentTemplateVO vo2 = HeroFragmentTemplateVODataCenter.GetTemplateVO(itemInfo.itemId, true);
                if (vo2 == null)
                {
                    return;
                }
                labelLevel.gameObject.SetActive(false);
                // The text is still set even though the label is hidden.
                labelLevel.text = "LV." + itemInfo.itemLv;
                labelName.text = MUtils.GetHeroQualityColor(vo2.grade) + StormLocalization.Get(vo2.nameID) + "[-]";
                portrait.SetPortrait(vo2.piture, vo2.heroType, vo2.grade, itemInfo.isGoldPurpleHero);
                portrait.SetStar(0, 1);
                num.gameObject.SetActive(true);
                num.text = itemInfo.maxCount.ToString();

                formationFlag.SetActive(false);
                unSplitFlag.SetActive(false);
                // For UnSplit fragments the marker takes the place of the count.
                if (itemInfo.heroType == ItemInfo.HeroType.UnSplit)
                {
                    unSplitFlag.SetActive(true);
                    num.gameObject.SetActive(false);
                }
        }
            // Reached only when neither branch returned early. Other item types get only this
            // toggle update.
            toggle.value = itemInfo.isCheck;
        }
    }

    public void OnCheck()
    {
        itemInfo.isCheck = toggle.value;
        handleObject.SendMessage("OnItemCheckClick", this, SendMessageOptions.DontRequireReceiver);
    }
}
