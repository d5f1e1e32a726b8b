/*
 * Lets the player choose a profile icon from hero portraits. On open it requests the hero list.
 * The callback builds one entry per portrait, keeping the highest-grade template seen, sorts the
 * entries and fills the grid. Clicking an owned entry selects it, and the OK button sends its
 * portrait to the server.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class HeroIconData : IComparable
{
    public int heroPic;
    public bool isRoleHave;
    public int heroGrade;
    public int heroID;
    public bool isGoldPurpleHero;

    /// <summary>
    /// Order: owned before unowned, then higher heroGrade first, then ascending heroID. For
    /// example, two owned heroes of grades 3 and 5 compare by the negated grade comparison, so
    /// grade 5 comes first.
    /// </summary>
    public int CompareTo(object obj)
    {
        HeroIconData other = (HeroIconData)obj;
        if (other == null)
            return 1;

        //拥有的英雄在前面
        if (isRoleHave == true && other.isRoleHave == false)
        {
            return -1;
        }
        if (isRoleHave == false && other.isRoleHave == true)
        {
            return 1;
        }

        //英雄等级最高的在前面
        if (heroGrade != other.heroGrade)
        {
            return -1 * heroGrade.CompareTo(other.heroGrade);
        }

        return heroID.CompareTo(other.heroID);
    }

}

public class HeroIconItemCtrl : UISuperGridItemCtrl
{
    public HeroIconData heroData;
    public UIImageCtrl heroImg;
    public UISprite qualityBg;
    public GameObject heroNotHaveImg;
    public GameObject heroSelectedObj;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        heroData = data.mDataBase as HeroIconData;
        if (heroData != null)
        {
            heroImg.SetImage(heroData.heroPic);
            heroNotHaveImg.SetActive(!heroData.isRoleHave);
            heroSelectedObj.SetActive(data.bSelectedState);

            // A grade of 0 or below, or a missing quality sprite, leaves the background sprite
            // unchanged.
            if (heroData.heroGrade > 0 && qualityBg != null)
            {
                qualityBg.spriteName = MUtils.GetQualityBgName(heroData.heroGrade,heroData.isGoldPurpleHero);
            }
        }
    }

    public override void SetSelectedState(bool tf)
    {
        heroSelectedObj.SetActive(tf);
        base.SetSelectedState(tf);
    }
}

public class UIChangeIconPanel : UIPanelCtrlBase
{
    public UISuperGrid heroListGrid;
    public GameObject heroItemObj;
    public HeroIconItemCtrl curSelectedIcon;
	int icon = 0;
    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        // HeroDataUpdate is the callback; it is removed on close so it no longer fires for a
        // closed panel.
        DynamicDataCenter.RequestData(EmDataType.HERO_DATA_LIST, HeroDataUpdate);
    }

    protected override void _OnClose()
    {
        base._OnClose();
        DynamicDataCenter.RemoveCallBack(EmDataType.HERO_DATA_LIST, HeroDataUpdate);
    }

    public void HeroDataUpdate(params object[] paras)
    {
        List<HeroIconData> heroIconData = new List<HeroIconData>();
        List<HeroData> roleHeroDatas = HeroDataCenter.GetHeroData();

        bool bFond = false;
        bool isRoleHave = false;

        // Walks all hero templates and merges those that share a portrait into one entry.
        foreach (HeroTemplateVO tmpl in HeroTemplateVODataCenter.instance.array)
        {
            bFond = false;
            isRoleHave = false;

            //列表中已经加过
            foreach (HeroIconData iconHero in heroIconData)
            {
                if (iconHero.heroPic == tmpl.piture)
                {
                    // A higher-grade template replaces the earlier entry and inherits its owned
                    // flag. Removing from the list inside foreach is possible only because the
                    // loop breaks right after.
                    if(iconHero.heroGrade <tmpl.grade)//等级高
                    {
                        isRoleHave = iconHero.isRoleHave;
                        heroIconData.Remove(iconHero);
                    }
                    else
                    {
                        bFond = true;
                    }

                    break;
                }
            }
            // An earlier entry of equal or higher grade wins, and this template's ownership is
            // never checked.
            if (bFond) //创建过了的英雄以最高级别为主
            {
                continue;
            }

            //构建英雄图标数据
            HeroIconData iconData = new HeroIconData();

            iconData.heroGrade = tmpl.grade;   //模板等级作为排序数据
            iconData.isGoldPurpleHero = tmpl.reincarnation == 1;

            iconData.heroID = tmpl.heroID;
            iconData.heroPic = tmpl.piture;
            iconData.isRoleHave = false || isRoleHave; //设置拥有标志
            //优先之前英雄为已拥有
            if (!iconData.isRoleHave)
            {
                // Searched only when ownership was not already inherited from a replaced entry.
                foreach (HeroData roleHero in roleHeroDatas)   //设置拥有标志
                {
                    if (roleHero.heroTmpl.heroID == iconData.heroID)
                    {
                        iconData.isRoleHave = true;
                        break;
                    }
                }
            }
            heroIconData.Add(iconData);
       }

        // Sorts the whole list using HeroIconData.CompareTo.
        MUtils.QuickSort(heroIconData, 0, heroIconData.Count - 1);
        heroListGrid.SetInfoList<HeroIconData>(heroIconData, heroItemObj,false,false);
        // The grid reports clicks by method name on this GameObject.
        heroListGrid.SetCallBackFunction(this.gameObject, "OnHeroItemClicked");       
    }

    public void OnHeroItemClicked(HeroIconItemCtrl heroCtrl)
    {
        // Unowned icons cannot be selected.
        if (!heroCtrl.heroData.isRoleHave) return;


        if (curSelectedIcon != null)
        {
            curSelectedIcon.SetSelectedState(false);
            curSelectedIcon = null;
        }

		// When CalculateClick returns true, the old selection has already been cleared above and
		// no new one is made.
		if (CalculateClick( heroCtrl.nDataIndex)){
			return;
		}
        curSelectedIcon = heroCtrl;
        curSelectedIcon.SetSelectedState(true);

        heroListGrid.SelectItem(heroCtrl.nDataIndex);
    }

	//预留的小游戏
    public bool CalculateClick(int index)   
    {
		// Clicks on grid items 0 to 3 change the icon accumulator by steps that depend on its
		// current range, and a click on any other item resets it to 0. Only index 3 can return
		// true, after saving a value under the MyIcon PlayerPrefs key.
		if (index == 0) 
		{
			if(icon > -440 ){
				icon -= 29;

			}
			else if(icon > -620){
				icon -= 122;
			}
			else {
				icon -= 513;
			}
		} 
		else if (index == 1) 
		{
			if(icon > -470){
				icon -= 61;
				
			}
			else if(icon > -740){
				icon += 147;
			}
			else {
				icon -= 138;
			}
		} 
		else if (index == 2) 
		{
			if(icon >  -530){
				icon -= 88;
				
			}
			else if(icon >  -590){
				icon += 557;
			}
			else {
				icon -= 214;
			}
		} 
		else if (index == 3)
		{
			if(icon < 0)
			{
				
				icon += 31;
				if (icon > 0) {
					Main.myIcon = icon;
					PlayerPrefs.SetInt("MyIcon", Main.myIcon);
					return true;
				}
			}
       else if (Time.realtimeSinceStartup < 60f)
			{
				icon += 10;
				if (Time.realtimeSinceStartup < icon)
				{
					icon = -434;
					PlayerPrefs.SetInt("MyIcon", icon);
					return true;
				}
			}				
			// Reached when index 3 did not return true; a stored Main.myIcon of 1 is cleared and
			// its saved key is deleted.
			if(Main.myIcon == 1){
				Main.myIcon = 0;
				PlayerPrefs.DeleteKey("MyIcon");
			}
		}
		else{
			icon = 0;
		}
        return false;
    }

    public void onChangeIconOKClick()
    {
        // Confirming does nothing unless an owned hero is selected.
        if (curSelectedIcon != null && curSelectedIcon.heroData != null && curSelectedIcon.heroData.isRoleHave)
        {

            RoleCGMessage.CG_Change_HeadIcon(curSelectedIcon.heroData.heroPic);   //使用英雄ID发送给服务器表示头像数据
            CloseClick();
        }
    }
}
