/*
 * Draws one item, equipment, ornament or currency cell. Every setter ends in Show, which sets the
 * picture, quality frame, count text, name, corner picture and star label. The setters differ in
 * where the data comes from and in how the count becomes text: SetInfo hides only a negative
 * count, while SetInfoWithJudge hides any count below one. The WithOutName setters pass a null
 * name, which hides the name label. Setters store itemId and itemType, which OnClick uses to open
 * the item's origin panel or to pass the click on.
 */
using UnityEngine;

/// <summary>
/// Icon cell of an item, equipment, ornament or currency: picture, quality frame, count and name.
/// </summary>
public class UIIconCtrl : MonoBehaviour
{
    public UIImageCtrl iconImg;
    public UISprite qualityBg;
    public UILabel lblNumber;
    public UILabel lblName;
    // The small picture at the corner (an item's uppicture, a hero's level mark).
    public UIImageCtrl levelImg;
    public UILabel lblStar;
    public bool showTipsOnClick;
    public int itemId;
    public int itemType;
    public object[] userDataArray;
    // Told of a click with this icon, as functionName(UIIconCtrl).
    public GameObject msgReceiver;
    public string functionName;

    public void SetInfo(int itemID, int itemType, int count = -1, object[] userData = null)
    {
        // Looks up the name, icon, grade, corner picture and stars from the type and id.
        CommonItemInfoBundle info = MaterialOriginPanel.GetCommonItemInfo(itemType, itemID, false);
        this.itemId = itemID;
        this.itemType = itemType;
        // The default -1 hides the count, while 0 is shown as a formatted zero.
        Show(info.myName, count < 0 ? string.Empty : MUtils.FormatNumber(count), info.iconID, info.grade, info.heroLevelIconID, userData, info.isGoldPurpleHero, info.isHeroFragment, info.textStar);
    }

    public void SetInfo(int itemID, EItemType itemType, int count)
    {
        SetInfo(itemID, (int)itemType, count);
    }

    public void SetInfo(string name, long count, int iconID, int grade = -1, int levelIconID = 0, object[] userData = null, bool isGoldPurple = false, bool isFragment = false, int textStar = -1)
    {
        Show(name, count < 0 ? string.Empty : MUtils.FormatNumber(count), iconID, grade, levelIconID, userData, isGoldPurple, isFragment, textStar);
    }

    // The count shows only when there is at least one.
    public void SetInfoWithJudge(string name, long count, int iconID, int grade = -1, int levelIconID = 0, object[] userData = null, bool isGoldPurple = false, bool isFragment = false, int textStar = -1)
    {
        Show(name, count > 0 ? MUtils.FormatNumber(count) : string.Empty, iconID, grade, levelIconID, userData, isGoldPurple, isFragment, textStar);
    }

    public void SetInfoWithJudge(CommonItemInfoBundle info)
    {
        itemId = info.itemID;
        itemType = info.itemType;
        // Shows the owned count, which is hidden when it is 0.
        SetInfoWithJudge(info.myName, info.ownCount, info.iconID, info.grade, info.heroLevelIconID, null, info.isGoldPurpleHero, info.isHeroFragment, info.textStar);
    }

    public void SetInfoWithJudge(int itemType, int itemID)
    {
        SetInfoWithJudge(MaterialOriginPanel.GetCommonItemInfo(itemType, itemID, false));
    }

    public void SetItemWithOutName(ItemDataInfo item)
    {
        ItemTemplateVO tmpl = item.itemTemplateVO;
        // Shows the bag count, with the item's uppicture as the corner picture and the item's
        // grade field passed as its quality.
        SetInfoWithJudge(null, item.itemBagInfo.count, tmpl.piture, tmpl.trait, tmpl.uppicture, null, tmpl.isGold == 1);
        itemId = tmpl.itmeID;
        itemType = (int)EItemType.NormalItem;
    }

    public void SetEquipWithOutName(EquipDataInfo equip)
    {
        EquipTemplateVO tmpl = equip.equipTemplateVO;
        // The count passed is 0, so equipment never shows a count here.
        SetInfoWithJudge(null, 0, tmpl.piture, tmpl.grade, 0, null, tmpl.isGold == 1);
        itemId = tmpl.equipID;
        itemType = (int)EItemType.EquipmentAndDebris;
    }

    public void SetFragmentWithOutName(FragmentDataInfo fragment)
    {
        EquipTemplateVO tmpl = fragment.fragmentTemplateVO;
        // The final true selects the fragment frame for the same grade.
        SetInfoWithJudge(null, fragment.fragmentBagInfo.count, tmpl.piture, tmpl.grade, 0, null, tmpl.isGold == 1, true);
        itemId = tmpl.equipID;
        itemType = (int)EItemType.EquipmentAndDebris;
    }

    public void SetOrnamentWithOutName(OrnamentDataInfo ornament)
    {
        ShowOrnament(ornament.ornamentsTempVO, false);
    }

    public void SetOrnamentChipTempVO(OrnamentsTemplateVO tmpl)
    {
        ShowOrnament(tmpl, true);
    }

    public void SetOrnamentChips(OrnamentChipsDataInfo chips)
    {
        ShowOrnament(chips.ornamentsTempVO, true);
        // Replaces the empty count text that ShowOrnament set with the chip count, so even 0 chips
        // is shown.
        lblNumber.text = MUtils.FormatNumber(chips.OrnamentChipsInfo.count);
    }

    void ShowOrnament(OrnamentsTemplateVO tmpl, bool isChip)
    {
        // isChip selects the fragment frame. The count is 0, so nothing is shown until a caller
        // writes lblNumber.
        SetInfoWithJudge(null, 0, tmpl.piture, tmpl.grade, 0, null, tmpl.isGold == 1, isChip);
        itemId = tmpl.ornamentsID;
        itemType = (int)EItemType.ornaments;
    }

    public void SetNone()
    {
        // Zeroed ids make a later click open the origin panel for id 0, type 0.
        itemId = 0;
        itemType = 0;
        iconImg.HideImage();
        qualityBg.spriteName = MUtils.GetQualityBgName(0);
        lblNumber.text = string.Empty;
        lblName.gameObject.SetActive(false);
        levelImg.gameObject.SetActive(false);
        lblStar.gameObject.SetActive(false);
    }

    void Show(string name, string countText, int iconID, int grade, int levelIconID, object[] userData, bool isGoldPurple, bool isFragment, int textStar)
    {
        userDataArray = userData;
        iconImg.SetImage(iconID);
        qualityBg.spriteName = isFragment ? MUtils.GetFragmentQualityBgName(grade, isGoldPurple) : MUtils.GetQualityBgName(grade, isGoldPurple);
        // Show always reactivates the count label; a hidden count is only empty text.
        lblNumber.gameObject.SetActive(true);
        lblNumber.text = countText;
        lblName.gameObject.SetActive(!string.IsNullOrEmpty(name));
        lblName.text = name;
        levelImg.gameObject.SetActive(levelIconID > 0);
        if (levelIconID > 0)
        {
            levelImg.SetImage(levelIconID);
        }
        // The star label shows only for a positive value, though its text is written either way.
        lblStar.gameObject.SetActive(textStar > 0);
        lblStar.text = textStar.ToString();
    }

    void OnClick()
    {
        // Called when the cell is clicked; both the tips panel and the forwarded message can fire
        // on the same click.
        if (showTipsOnClick)
        {
            UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", itemId, itemType);
        }
        if (msgReceiver != null && !string.IsNullOrEmpty(functionName))
        {
            // SendMessage calls the receiver's method with this cell as its argument, so that
            // method must take a UIIconCtrl.
            msgReceiver.SendMessage(functionName, this);
        }
    }
}
