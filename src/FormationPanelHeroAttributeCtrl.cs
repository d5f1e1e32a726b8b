/*
 * Fills the hero detail view for the selected formation hero. The left page shows the model,
 * power, level, attack-type icon, portrait and fate list. The right page shows base stats and the
 * six equip slots, and only while rightGroup is active. SetData stores the hero in herodata and
 * fills both pages, and ReFresh repeats it with the stored hero. Slots 1–4 hold equipment and 5–6
 * hold ornaments. They are filled from the bag data centers for the player's own heroes, or from
 * another player's cached message when isShowOthers is set.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class FormationPanelHeroAttributeCtrl : MonoBehaviour
{
    public UILabel labelLevel;
    public HeroPortraitCtrl bigPortraitCtrl;
    public NumberEffect powerValue;
    public UISprite spriteAttackType;
    public GameObject modelTexture;
    public GameObject emptyModelTexture;
    public HeroModelRotate rotateHeroModle;
    public UISetWidgetsColorCtrl equipmentMasterBtnGrayMask;

    public GameObject heroInfoGroup;
    public GameObject addHeroTip;

    public GameObject rightGroup;
    public GameObject powerEffect;
    public UILabel labelHealthy;
    public UILabel labelAttack;
    public UILabel labelPhyDef;
    public UILabel labelMagDef;
    public HeroAttributeCtrl detailedAttributes;
    public HeroCardAttrAnima detailedAttributesAnima;
    public List<EquipSlotCtrl> equipSlotInHero;
    public HeroAttributeChangingAnimation attributeChangeAnima;
    public UIDynamicListCtrl fateList;
    public GameObject btnOneKeyTakeOff;
    /// <summary>
    /// When true the view is read-only: slot and card clicks return early, and slots are read from
    /// another player's data.
    /// </summary>
    public bool isShowOthers = false;


    /// <summary>
    /// Hero currently shown. Null means an empty formation slot, and both page setters then clear
    /// their views.
    /// </summary>
    private HeroData herodata;

    /// <summary>
    /// Counts of filled equipment and ornament slots. Only OnEquipDataReceived and
    /// OnOrnamentDataReceived recompute them, and they decide whether the equipment master button
    /// is enabled.
    /// </summary>
    private int equipCount = 0;
    private int ornamentCount = 0;

    public void SetData(HeroData data)
    {
        herodata = data;
        SetLeftPageData(data);
        // The right page is filled only while it is visible, so showing it later needs another
        // SetData or ReFresh call.
        if (rightGroup.activeSelf)
        {
            SetRightPageData(data);
        }
    }

    public void ReFresh()
    {
        SetData(herodata);
    }

    public void SetLeftPageData(HeroData data)
    {
        // The null test reads the field, not the parameter, so it depends on SetData having stored
        // data first. On null the model is hidden and destroyed and nothing else is updated.
        if (herodata == null)
        {
            modelTexture.SetActive(false);
            powerEffect.SetActive(false);
            if (emptyModelTexture != null)
                emptyModelTexture.SetActive(true);
            DisplayModelManager.ShowModel(-1, false, EmModelDisplayType.FormationHeroDisplayInfo);
            DisplayModelManager.DestoryModel();
            return;
        }
        else
        {
            modelTexture.SetActive(true);
            powerEffect.SetActive(true);
            if (emptyModelTexture != null)
                emptyModelTexture.SetActive(false);
        }
        herodata = data;
        powerValue.numValue = (int)data.heroServerData.fightPower;
        // Shows the hero level over the player's role level, e.g. "35/40".
        labelLevel.text = data.heroServerData.lv + "/" + RoleDataCenter.roleInfoData.roleInfoBean.lv;

        HeroTemplateVO heroTmpl = data.heroTmpl;
        // A missing template stops here after power and level are set. The model, icon, portrait
        // and fate list still show the previous hero.
        if (heroTmpl == null)
        {
            Debug.Log(string.Format("hero template id = {0} is not found", data.heroServerData.heroId));
            return;
        }

        DisplayModelManager.ShowModel(heroTmpl.model, true, EmModelDisplayType.FormationHeroDisplayInfo);

        // Takes the tens digit of heroType and tests its low bit. heroType 213 gives 21 % 10 = 1,
        // which is odd, so icon_hero_wuli. heroType 220 gives 2, which is even, so icon_heri_mofa.
        int typeMaskLow = (heroTmpl.heroType / 10) % 10;
        if ((typeMaskLow & 0x1) == 0x1)
        {
            spriteAttackType.spriteName = "icon_hero_wuli";
        }
        else
        {
            spriteAttackType.spriteName = "icon_heri_mofa";
        }

        bigPortraitCtrl.SetPortrait(heroTmpl, (int)herodata.heroServerData.traitLv, herodata.heroServerData.fightPower, (int)herodata.heroServerData.stepLv);

        // Detailed attributes are filled only while their object is active.
        if (detailedAttributes.gameObject.activeSelf)
        {
            detailedAttributes.SetData(herodata.heroServerData);
        }

        List<FateItemData> list = HeroDataCenter.GetFateDatList(herodata);
        fateList.SetList(list.Count, list);
        // Plays a 0.2-second bounce-scale on the fate list's parent, keyed by this component's
        // instance id.
        UIAnimCenter.StartAnim(GetInstanceID(), fateList.transform.parent,
                               Vector3.one, Vector3.one, CurveMethod.Scale_Bounce, 0.2f);
    }

    public void SetRightPageData(HeroData data)
    {
        // The info group and the add-hero tip are set from the parameter, so exactly one of them
        // is shown.
        if (heroInfoGroup != null)
        {
            heroInfoGroup.SetActive(data != null);
        }

        if (addHeroTip != null)
        {
            addHeroTip.SetActive(data == null);
        }
        

        // With no hero, all six slots are emptied through the bag-info setter and the portrait
        // stars are reset. equipSlotInHero must hold at least six entries.
        if (herodata ==null)
        {
            for (int i = 0; i < 6; i++)
            {
                equipSlotInHero[i].SetEquipWithBagInfo(null, i + 1);
            }
            bigPortraitCtrl.starsCtrl.SetStar(0, 0);
            return;
        }
        herodata = data;
        HeroTemplateVO heroTmpl = data.heroTmpl;
        if (heroTmpl == null)
        {
            Debug.Log(string.Format("hero template id = {0} is not found", data.heroServerData.heroId));
            return;
        }
        // While the change animation plays it controls the stat labels, so they are rewritten only
        // when it is idle.
        if (!attributeChangeAnima.IsPlaying())
        {
            attributeChangeAnima.HideDeltaLabels();
            labelHealthy.text = data.heroServerData.hp.ToString();
            labelAttack.text = data.heroServerData.attack.ToString();
            labelPhyDef.text = data.heroServerData.armor.ToString();
            labelMagDef.text = data.heroServerData.magicResistance.ToString();
        }
        // Another player's hero reads its slots from their cached message. The player's own hero
        // reads bag and ornament data, which also recomputes the two counts.
        if (isShowOthers)
        {
            SetEquipWithHeroEquipInfo();
        }
        else
        {
            OnEquipDataReceived();
            OnOrnamentDataReceived();
        }

        // The one-key take-off button is shown only when Main.myIcon equals 1.
        if (Main.myIcon == 1)
            btnOneKeyTakeOff.SetActive(true);
        else
            btnOneKeyTakeOff.SetActive(false);
    }

    public void ShowFateList(bool bShow)
    {
        fateList.transform.parent.gameObject.SetActive(bShow);
    }

    public void StopAttributeChaningAnimation()
    {
        attributeChangeAnima.Stop();
    }

    public void SetEquipWithHeroEquipInfo()
    {
        List<HeroEquipInfo> list = null;
        // Another player's equipment is looked up by the hero's server key. With no cached
        // message, every slot is cleared by the loop below.
        GC_Get_Equipment_Ornaments_Msg opponentEquipmentOrnamentData = OtherPlayerDataCenter.GetOthersEquipmentOrnamentData(herodata.heroServerData.key);
        if (opponentEquipmentOrnamentData != null)
        {
            list = opponentEquipmentOrnamentData.heroEquipInfoList;
        }

        bool[] equipInHeroPickList = new bool[6];
        if (list != null)
        {
            foreach (HeroEquipInfo currSvrInfo in list)
            {
                int equipType;

                // Type 1 looks up an equipment template and type 2 an ornament template. The
                // template's equipType is used as a 1-based slot number, so equipType 3 fills
                // equipSlotInHero[2]. Any other type is logged and skipped.
                if (currSvrInfo.type == 1)
                {
                    //equip
                    var ornVO = EquipTemplateVODataCenter.GetTemplateVO(currSvrInfo.templateId);
                    equipType = ornVO.equipType;
                    equipSlotInHero[equipType - 1].SetEquipWithClubInfo(currSvrInfo, equipType);
                }
                else if (currSvrInfo.type == 2)
                {
                    //ornament
                    OrnamentsTemplateVO ornVO = OrnamentsTemplateVODataCenter.GetTemplateVO(currSvrInfo.templateId);
                    equipType = ornVO.equipType;
                    equipSlotInHero[equipType - 1].SetEquipWithClubInfo(currSvrInfo, equipType);
                }
                else
                {
                    Debug.LogError("InitEquipmentOrnament has wrong type=" + currSvrInfo.type);
                    continue;
                }
                // Marks the slot as filled so the clearing pass below leaves it alone.
                equipInHeroPickList[equipType - 1] = true;
            }
        }
        
        // Every slot not filled above is cleared. The flag array has six entries, so the slot list
        // must not be longer than six.
        for (int i = 0;i < equipSlotInHero.Count; i++)
        {
            if (!equipInHeroPickList[i])
            {
                equipSlotInHero[i].SetEquipWithSvrInfo(null, i + 1);
            }
        }
    }

    public void OnOrnamentDataReceived()
    {
        OrnamentDataInfo[] ornaments = OrnamentDataCenter.GetOrnamentsOnHero(herodata.heroServerData.key);
        // Ornaments sit in slots 5 and 6, which are list indices 4 and 5. GetOrnamentsOnHero must
        // return at least two entries, with null for an empty slot.
        equipSlotInHero[4].SetEquipWithBagInfo(ornaments[0], 5);
        equipSlotInHero[5].SetEquipWithBagInfo(ornaments[1], 6);
        ornamentCount = 0;
        if (ornaments[0] != null) ++ornamentCount;
        if (ornaments[1] != null) ++ornamentCount;
        // Graying is recomputed after each count update, since either count alone can enable the
        // master button.
        equipmentMasterBtnGrayMask.SetBtnGray(!isEquipmentMasterEnabled);
    }

    public void OnEquipDataReceived()
    {
        EquipDataInfo[] equips = BagDataCenter.GetEquipsOnHero(herodata.heroServerData.key);
        equipCount = 0;
        // Equipment occupies slots 1–4, and each non-null entry adds one to equipCount.
        for (int i = 0; i < 4; i++)
        {
            equipSlotInHero[i].SetEquipWithBagInfo(equips[i], i + 1);
            if (equips[i] != null)
                ++equipCount;
        }
        equipmentMasterBtnGrayMask.SetBtnGray(!isEquipmentMasterEnabled);
    }

    public void OnEquimentChanged(HeroAttributeBean oldData, HeroAttributeBean newData)
    {
        // Events for other heroes are ignored. The animation receives the old stats and the change
        // in each stat, e.g. attack going from 100 to 130 passes 100 and 30.
        if (oldData.heroId != (int)herodata.heroServerData.heroId) return;
        attributeChangeAnima.Play((int)oldData.attack, (int)oldData.hp, (int)oldData.armor, (int)oldData.magicResistance,
                                  newData.attack - (int)oldData.attack, newData.hp - (int)oldData.hp, newData.armor - (int)oldData.armor, newData.magicResistance - (int)oldData.magicResistance);
    }

    public void OnEquipSlotClicked(EquipSlotCtrl slot)
    {
        if (isShowOthers)
            return;
        if (herodata == null) return;
        // Positions 1–4 are equipment and 5–6 are ornaments. If the bag holds a matching item, the
        // choose-equipment panel opens with the position, the current item and the hero. Otherwise
        // control falls through to the material-origin panel.
        if (slot.slotPosition < 5)
        {
            if (BagDataCenter.HasEquipmentInBagByType(slot.slotPosition))
            {
                object[] paras = new object[] { (EmEquipPosition)slot.slotPosition, slot.equipmentData, herodata, true };
                UIPanelManagerLocal.instance.OpenPanel("City/HeroChooseEquimentPanel", paras);
                return;
            }
        }
        else
        {
            if (OrnamentDataCenter.HasOrnamenttInBagByType(slot.slotPosition))
            {
                object[] paras = new object[] { (EmEquipPosition)slot.slotPosition, slot.ornamentData, herodata, true };
                UIPanelManagerLocal.instance.OpenPanel("City/HeroChooseEquimentPanel", paras);
                return;
            }
        }
        // Looks up the configured template id for this position and passes it with the item type:
        // equipment below position 5, ornament from position 5 up.
        int inst = GetPretermissionEquipment((EmEquipPosition)slot.slotPosition);

        EItemType eType = (EItemType)(slot.slotPosition < 5 ? (int)EItemType.EType_Template_Equip : (int)EItemType.EType_Template_Ornament);
        object[] param = { inst, eType };
        UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", param);
    }

    private int GetPretermissionEquipment(EmEquipPosition em)
    {
        constantTemplateVO cvo = StaticDataCenter.GetConstVO();
        // Any position not listed returns 0.
        switch (em)
        {
            case EmEquipPosition.WUQI:
                return cvo.pretermissionWeapon;
            case EmEquipPosition.TOUKUI:
                return cvo.pretermissionHeadpiece;
            case EmEquipPosition.KAIJIA:
                return cvo.pretermissionCuirass;
            case EmEquipPosition.XIEZI:
                return cvo.pretermissionShoes;
            case EmEquipPosition.FABAO:
                return cvo.pretermissionTrump;
            case EmEquipPosition.HUFU:
                return cvo.pretermissionphylactery;
            default:
                return 0;
        }
    }

    public void OnClose()
    {
        DisplayModelManager.Release();
    }

    public void OnOneKeyPutOnBtnClicked()
    {
        if (herodata != null)
        {
            EquipCGMessage.CG_QuickDress_Equip(herodata.heroServerData.key, true);

            HeroDataCenter.equipmentChangedHeroId = (int)herodata.heroServerData.heroId;
        }
    }

    public void OnOneKeyTakeOffBtnClicked()
    {
        if (herodata != null)
        {
            // Takes off both equipment and ornaments through their data centers, then records the
            // hero id, as one-key put-on does.
            BagDataCenter.TakeOffEquipsInHero(herodata.heroServerData.key);
            OrnamentDataCenter.TakeOffOrnamentsInHero(herodata.heroServerData.key);

            HeroDataCenter.equipmentChangedHeroId = (int)herodata.heroServerData.heroId;
        }
    }

    public void OnHeroSkillBookClicked()
    {
        if (herodata != null)
        {
            UIPanelCtrlBase panel = UIPanelManagerLocal.instance.OpenPanel("City/HeroSkillBook", herodata);
        }
    }

    public void OnCardClicked()
    {
        if (isShowOthers)
            return;
        if (herodata == null) return;

        // Opens hero info at this hero's index in HeroDataCenter, found by template hero id.
        UIPanelCtrlBase panel = UIPanelManagerLocal.instance.OpenPanel("City/HeroInfoPanel", 0, HeroDataCenter.GetHeroIndexByHeroId(herodata.heroTmpl.heroID));
    }

    // will be called when fate list item is clicked
    public void OnFateListClicked()
    {
    }

    /// <summary>
    /// True when all four equipment slots or both ornament slots are filled.
    /// </summary>
    private bool isEquipmentMasterEnabled
    {
        get
        {
            return equipCount >= 4 || ornamentCount >= 2;
        }
    }

    public void OnClickEquipmentMaster()
    {
        // When disabled it shows a localized tip. When enabled it opens the strengthen-master
        // panel with the hero's server data and both counts.
        if (isEquipmentMasterEnabled)
        {
            object[] paras = new object[] { herodata.heroServerData, equipCount, ornamentCount };
            UIPanelManagerLocal.instance.OpenPanel("City/EquipmentStrengthenMaster", paras);
        }
        else
        {
            UIPopTipsManager.PopText(StormLocalization.Get("EquipMaster_EquipAllTip"), true);
        }
    }
}
